// Stand-in for the Welvatix sign-in SDK: signs in the account named by the setting
// ILS_SIGNIN_USER (any password) and refuses any other account, or all when it is not set.
// A sign-in gives an access token that the game server is told with the account.
using System;
using UnityEngine;

namespace Welvatix
{
	public static class WelvatixAuth
	{
		static string s_szAccount = string.Empty;
		static string s_szToken = string.Empty;

		public static string AccessToken { get { return s_szToken; } }

		public static void Login(string szAccount, string szPassword, Action<bool> callback)
		{
			string szUser = Environment.GetEnvironmentVariable("ILS_SIGNIN_USER");
			bool bResult = !string.IsNullOrEmpty(szUser) && szAccount == szUser && !string.IsNullOrEmpty(szPassword);
			if (bResult)
			{
				s_szAccount = szAccount;
				s_szToken = Guid.NewGuid().ToString("N");
			}
			Debug.Log(string.Format("Welvatix Login {0}: {1}", szAccount, bResult ? "signed in" : "refused"));
			callback(bResult);
		}

		public static void Logout()
		{
			Debug.Log(string.Format("Welvatix Logout {0}", s_szAccount));
			s_szAccount = string.Empty;
			s_szToken = string.Empty;
		}
	}
}
