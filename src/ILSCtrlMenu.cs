/*
 * Click handlers that either switch the panel manager to a panel or pass a guide index to the
 * ClubManage panel when it exists. Management opens the Player panel. The club-info handler also
 * requests club info and reports tutorial mission 5000, and the squad handler reports mission
 * 5006.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlMenu : ILSCtrl {
    void OnClickClubInfo()
    {
        ILSSingleton<ILSWebServer>.inst.RequestWebServerMyClubInfo();

		ILSPanelClub panel = (ILSPanelClub)ILSPanelManager.inst.GetPanel(eILSPanel.ClubManage);
		if ( panel )
			panel.SetGuideEnter(0);

        // mission complate
        ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5000);
    }

    void OnClickSquad()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Squad);

        // mission complate
        ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5006);
    }

    void OnClickMatch()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Match);
    }

	void OnClickManagement()
	{
		ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Player);
	}

	void OnClickClubShotcut(int index)
	{
		ILSPanelClub panel = (ILSPanelClub)ILSPanelManager.inst.GetPanel(eILSPanel.ClubManage);
		if (panel)
			panel.SetGuideEnter(index);
	}
}
