/*
 * Shows a name-entry popup for founding an association and sends the request once the name passes
 * its checks. SetPopup clears the field, shows the popup and claims the input collider, which
 * OnClickExit releases when it hides the popup. OnClickApply validates the name, filters it and
 * submits it.
 */
using UnityEngine;

public class ILSCtrlPopupAssosiationFound : ILSCtrl {

    public UIInput  m_inpClubName;
    public UIImageButton m_btnApply;

    private void OnClickExit()
    { 
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }

    void OnDisable()
    {
        // Clearing on disable means a popup closed without applying still reopens empty.
        m_inpClubName.value = string.Empty;
    }
    public void SetPopup()
    {  
        m_inpClubName.value = string.Empty;
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );

        m_btnApply.isEnabled = true;

        // Apply stays enabled only when club level is at least 30 and SP is at least 1000000; for
        // example, level 35 with 999999 SP disables it.
        if ((ILSSingleton<ILSClubManager>.inst.GetClubLevel() < 30) ||
            (ILSSingleton<ILSClubManager>.inst.GetSP() < 1000000) )
        {
            m_btnApply.isEnabled = false;
        }
    }
    private void OnClickApply()
    {
        string strName = m_inpClubName.value;
        if (!strName.IsValidString( true ))
        {        
            return;
        }

        string strConvert = ILSSingleton<ILSDataManager>.inst.ChatFiltering(strName);
        m_inpClubName.value = strConvert;

        // The filtered text was already written back into the field, so the user sees the replaced
        // words next to the message.
        if ( strConvert != strName )
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage((int)eILSClientMessage.InvalidString));
            return;        
        }

        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationFound(strName);
        OnClickExit();
    }
}
