/*
 * Wraps Google Play Games sign-in, sign-out, the user ID and achievements. The result of SignIn
 * reaches the login panel through OnAuthenticate, but only if the panel manager returns that
 * panel. Until the player is authenticated, GetUserID returns an empty string and
 * AchievementComplete does nothing. An achievement is reported at 100 percent under its enum name,
 * and the outcome is only logged.
 */
using UnityEngine;
using GooglePlayGames;

// Google Play Games: 구글 로그인, 업적
public class ILSGPGSManager : ILSSingleton<ILSGPGSManager>
{
	// 구글 로그인 - 결과는 ILSPanelLogin.OnGoogleAuth 로
	public void SignIn()
	{
		PlayGamesPlatform.Instance.Authenticate(OnAuthenticate);
	}

	void OnAuthenticate(bool bResult)
	{
		ILSPanelLogin panelLogin = (ILSPanelLogin)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Login);
		if (panelLogin != null)
		{
			panelLogin.OnGoogleAuth(bResult);
		}
	}

	public void SignOut()
	{
		PlayGamesPlatform.Instance.SignOut();
	}

	public string GetUserID()
	{
		if (PlayGamesPlatform.Instance.IsAuthenticated() == false)
		{
			return string.Empty;
		}
		return PlayGamesPlatform.Instance.GetUserId();
	}

	// 업적 달성 (로그인 상태에서만)
	public void AchievementComplete(eILSGPGSAchievement eAchievement)
	{
		if (PlayGamesPlatform.Instance.IsAuthenticated() == false)
		{
			return;
		}

		PlayGamesPlatform.Instance.ReportProgress(eAchievement.ToString(), 100.0, (bool bSuccess) => {
			Debug.Log(string.Format("AchievementComplete {0}: {1}", eAchievement, bSuccess));
		});
	}
}
