/*
 * Shows a popup where a club name is typed to send an association invite. It follows the same
 * open, validate, filter and submit path as the founding popup, but with no level or SP gate on
 * the button. SetPopup and OnClickExit pair the collider claim and its release.
 */
using UnityEngine;

public class ILSCtrlPopupAssosiationInvite : ILSCtrl {

    public UIInput  m_inpClubName; 

    private void OnClickExit()
    { 
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }

    void OnDisable()
    {
        m_inpClubName.text = string.Empty;
    }
    public void SetPopup()
    {  
        m_inpClubName.text = string.Empty;
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );
    }



    private void OnClickApply()
    {
        string strName = m_inpClubName.text;
        if (!strName.IsValidString( true ))
        {        
            return;
        }

        string strConvert = ILSSingleton<ILSDataManager>.inst.ChatFiltering(strName);
        m_inpClubName.text = strConvert;

        // Any change made by ChatFiltering means the name held filtered words, so the message is
        // shown and nothing is sent.
        if ( strConvert != strName )
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage((int)eILSClientMessage.InvalidString));
            return;        
        }

        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationInvite(strName);
        OnClickExit();
    }
}
