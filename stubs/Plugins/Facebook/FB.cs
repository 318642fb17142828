// Stand-in for the Facebook SDK's FB: initialisation and log-out (the game never logs in to Facebook:
// ILSPanelLogin.OnClickFacebookLogin answers itself with a failure).
using System;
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

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}
	}
}
