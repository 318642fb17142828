/*
 * Shows the upgrade details for one club social entry. SetPopup reads the current level and shows
 * its income next to the next level's income, SP cost and duration. OnClickUpgrade sends the
 * upgrade request only if the club has enough SP. OnEnable sets the collider and OnClickExit
 * releases it.
 */
using UnityEngine;

public class ILSCtrlPopupSocialDesc : ILSCtrl
{
	public UILabel m_lblContent1;
	public UILabel m_lblContent2;
	public UILabel m_lblContent3;
	public UILabel m_lblContent4;
	public UIImageButton m_btnUpgrade;

	protected Transform		m_parent	= null;
	protected int			m_index		= 0;

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	protected override void OnEnable()
	{
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
	}

	private void OnClickUpgrade()
	{
		int lv = ILSSingleton<ILSClubManager>.inst.GetClubSocial((eILSClubSocial)m_index);
		// The cost is that of the next level, matching the SP figure SetPopup shows.
		int sp = ILSSingleton<ILSDataManager>.inst.GetSocial(lv + 1).iCommission;
		
		if( ILSSingleton<ILSClubManager>.inst.GetSP() < sp ) { ILSSingleton<ILSCtrlManager>.inst.ActivePopup(102, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP"));  }
		else 
		{ 
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUpgradeSocial((eILSClubSocial)m_index);
			// The popup closes right after sending, without waiting for the reply.
			OnClickExit();
		}
	}

	public void SetPopup(Transform parent, int index)
	{
		m_parent	= parent;
		m_index		= index;

		int lv = ILSSingleton<ILSClubManager>.inst.GetClubSocial((eILSClubSocial)m_index);
		int own = ILSSingleton<ILSDataManager>.inst.GetSocial(lv).iAddmoney;
		int next = ILSSingleton<ILSDataManager>.inst.GetSocial(lv + 1).iAddmoney;
		int sp	= ILSSingleton<ILSDataManager>.inst.GetSocial(lv + 1).iCommission;
		int time = ILSSingleton<ILSDataManager>.inst.GetSocial(lv + 1).iSecond;

		// Splits the next level's seconds into h:mm:ss. For 3725, hour is 1 and the remainder 125
		// gives 2 minutes and 5 seconds, shown as 1:02:05.
		int hour	= (int)(time / 3600);
		int temp	= (int)(time % 3600);
		int min		= (int)(temp / 60);
		int sec		= (int)(temp % 60);
		
		m_lblContent1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("social", "proceeds"), own);
		m_lblContent2.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("social", "proceeds"), next);
		m_lblContent3.text = string.Format("{0:n0} SP", sp);
		m_lblContent4.text = string.Format("{0}:{1:D2}:{2:D2}", hour, min, sec);

		gameObject.SetActive(true);
	}
}
