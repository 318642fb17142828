/*
 * A singleton that initializes the Facebook SDK once, logs out, and reports the user's ID.
 */
using UnityEngine;
using Facebook.Unity;

// Facebook 로그인
public class ILSFacebookManager : ILSSingleton<ILSFacebookManager>
{
	void Start()
	{
		if (FB.IsInitialized == false)
		{
			FB.Init(null);
		}
	}

	public void SignOut()
	{
		FB.LogOut();
	}

	public string GetUserID()
	{
		if (FB.IsLoggedIn == false)
		{
			// Empty, not null, when no one is logged in.
			return string.Empty;
		}
		return AccessToken.CurrentAccessToken.UserId;
	}
}
