/*
 * Takes a new club name, rejects it if validation fails or if chat filtering would alter it, and
 * otherwise asks the server to rename; the server's success reply arrives at
 * OnSuccessChangeClubName, which shows a save message and closes.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupChangeClubName : ILSCtrl {

	public UIInput m_inpClubName;

	void OnClickApply()
	{
		string str = m_inpClubName.text;

        if (!ILSGlobal.IsValidString(str, true, false))
            return;

        string changeName = ILSSingleton<ILSDataManager>.inst.ChatFiltering(str);

        // The filtered text is written back to the box, so when filtering changes the name the
        // user sees the altered version and nothing is sent.
        m_inpClubName.text = changeName;
		if (changeName != str)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(1));
			return;
		}

		ILSSingleton<ILSWebServer>.inst.RequestWebServerChangeClubName(str);
	}

	public void OnSuccessChangeClubName() {
		ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("save"));
		OnClickExit();
	}

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

    /// <summary>
    /// Cleared on disable so the box is empty when the popup is reopened.
    /// </summary>
    void OnDisable()
    {
        m_inpClubName.text = string.Empty;
    }

	public void SetPopup()
	{
        m_inpClubName.text = string.Empty;
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
	}
}
