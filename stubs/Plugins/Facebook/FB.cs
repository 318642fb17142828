// Stand-in for the Facebook SDK's FB: the log-in signs in the user named by the setting
// ILS_SIGNIN_USER (the user id is that name) and refuses when it is not set.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		static bool s_bInitialized;

		public static bool IsInitialized { get { return s_bInitialized; } }

		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(Action onInitComplete)
		{
			s_bInitialized = true;
			if (onInitComplete != null)
				onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<bool> callback)
		{
			string szUser = Environment.GetEnvironmentVariable("ILS_SIGNIN_USER");
			if (s_bInitialized && !string.IsNullOrEmpty(szUser))
				AccessToken.CurrentAccessToken = new AccessToken(szUser);
			Debug.Log(string.Format("Facebook LogIn: {0}", IsLoggedIn ? AccessToken.CurrentAccessToken.UserId : "refused"));
			callback(IsLoggedIn);
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}
	}
}
