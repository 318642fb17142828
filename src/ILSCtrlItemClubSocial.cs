/*
 * Shows the club's social level, its income and an upgrade state, and runs a countdown while an
 * upgrade is cooling down. SetData stores the cooldown in m_fSocialCool and picks one of three
 * states. These are the upgrade button, the completion button enabled when iSuccess is 1, or the
 * completion button disabled with a waiting label. In the last state StartUpgrade runs only if the
 * object is active in the hierarchy, and it redraws the remaining time every frame until the
 * cooldown is spent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ILoveSoccer;

public class ILSCtrlItemClubSocial : ILSCtrl
{
	public UILabel m_lblLevel;
	public UILabel m_lblAddmoney;
	public UILabel m_lblUpgradeWaiting;
	public UISprite m_sprPicture;
	public UIImageButton m_btnUpgrade;
	public UIImageButton m_btnUpgradeComplete;
	private float m_fSocialCool;

    public void SetData(int iLevel, int iCool, int iSuccess)
    {
		m_fSocialCool = iCool;

		// The level cap defaults to 100 and is replaced by the club level's social limit when that
		// entry has a nonzero level.
		int maxLevel = 100;
		sDataClubLevel clubLevel = ILSSingleton<ILSDataManager>.inst.GetClubLevel(ILSSingleton<ILSClubManager>.inst.GetClubLevel());
		
		if (clubLevel.iLevel != 0)
		{
			maxLevel = clubLevel.iSocialLevelLimit;
		}

		m_btnUpgrade.isEnabled = iLevel >= maxLevel ? false : true;

		m_lblLevel.text = string.Format("[030303]Lv.[-]{0}{1}", iLevel, (iLevel >= maxLevel ? "(MAX)" : string.Empty));

		int value = 0;
		
		// Level 0 shows an income of 0 without a lookup.
		if (iLevel != 0)
		{
			value = ILSSingleton<ILSDataManager>.inst.GetSocial(iLevel).iAddmoney;
		}

		m_lblAddmoney.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("social", "proceeds"), value);
		
		if (iCool == 0)
		{
			m_lblUpgradeWaiting.gameObject.SetActive(false);
			
			if (iSuccess == 1)
			{
				m_btnUpgrade.gameObject.SetActive(false);
				m_btnUpgradeComplete.gameObject.SetActive(true);
				m_btnUpgradeComplete.isEnabled = true;
			}
			else
			{
				m_btnUpgrade.gameObject.SetActive(true);
				m_btnUpgradeComplete.gameObject.SetActive(false);
			}
		}
		else
		{
			m_lblUpgradeWaiting.gameObject.SetActive(true);
			m_btnUpgrade.gameObject.SetActive(false);
			m_btnUpgradeComplete.gameObject.SetActive(true);
			m_btnUpgradeComplete.isEnabled = false;

			if (gameObject.activeInHierarchy)
			{
				StartCoroutine("StartUpgrade");
			}
		}
    }
	
	public IEnumerator StartUpgrade()
	{
		while (m_fSocialCool > 0f)
		{
			// Remaining time counts from ILSClubManager.m_fLastUpdateTimeClub: a cooldown of 3700
			// with last update at 100 leaves 3600 at time 200, shown as 1:00:00.
			float remain = Mathf.Max(0f, m_fSocialCool + ILSClubManager.m_fLastUpdateTimeClub - Time.time);
			
			if (remain == 0f)
			{
				// At zero the club state is requested from the server and the cooldown is cleared.
				// This ends the loop after this frame shows 0:00:00.
				ILSSingleton<ILSWebServer>.inst.RequestWebServerMyClubState();
				m_fSocialCool = 0f;
			}
			
			int hour = (int)(remain / 3600f);
			int remain1 = (int)(remain % 3600f);
			int min = (int)(remain1 / 60f);
			int sec = (int)(remain1 % 60f);
			
			m_lblUpgradeWaiting.text = ILSSingleton<ILSDataManager>.inst.GetString("social", "upgrade") + "\n" + string.Format("{0}:{1:D2}:{2:D2}", hour, min, sec);
			
			yield return null;
		}
		
		yield break;
	}
}
