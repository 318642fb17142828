/*
 * Shows the cost and a preview of raising the association level by one, then sends the level-up
 * request. SetPopup looks up the data row for the current level. It enables the button only if the
 * given contribution covers that row's iLevelUpContribution; for example, a requirement of 500
 * with 499 contributed disables it.
 */
using UnityEngine;

public class ILSCtrlPopupAssosiationLevelUp : ILSCtrl {
 
    public UIImageButton m_btnApply;
    public UILabel[] m_lblLabel;

    private void OnClickExit()
    { 
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }
    
    public void SetPopup(int iLevel, int iContribution)
    {  
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );

        m_btnApply.isEnabled = true;
        sDataAssociationLevel stDataLevel = ILSSingleton<ILSDataManager>.inst.GetAssociationLevel(iLevel);

        if (stDataLevel.iLevelUpContribution > iContribution)
        {
            m_btnApply.isEnabled = false;
        }

        // Color tags wrap the prefix, so iLevel 4 shows Lv.4 ▶ Lv.5 with the Lv. text tinted.
        m_lblLabel[0].text = string.Format("[030303]Lv.[-]{0} ▶ [030303]Lv.[-]{1}", iLevel, iLevel + 1);
        m_lblLabel[1].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "levelBenefit"));
        m_lblLabel[2].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "levelInfo"), stDataLevel.iLevelUpContribution);
    }
    private void OnClickLevelUp()
    {
        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationLevelUp();
        OnClickExit();
    }
}
