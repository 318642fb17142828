/*
 * Shows the upgrade preview and cost for one association buff building and sends the upgrade
 * request. buffIndex is 1-based. It picks the label keys assBuffN, and buffIndex-1 is the
 * zero-based slot in both the next level's iParam costs and ILSGlobal.m_assosiationUpgrade.
 */
using UnityEngine;

public class ILSCtrlPopupAssosiationUpgrade : ILSCtrl {
 
    public UIImageButton m_btnApply;
    public UILabel m_lblTitie;
    public UILabel[] m_lblLabel;

    private int m_buffIndex;


    private void OnClickExit()
    { 
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }
    
    public void SetPopup(int buffIndex, int buffLevel, int iContribution)
    {  
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );
        m_buffIndex = buffIndex;
        m_btnApply.isEnabled = true;
        // Data for the target level buffLevel+1 is read because the cost shown is for reaching
        // that level; for example, buffIndex 2 with buffLevel 3 reads level 4 and its iParam[1].
        sDataAssociationBuildingLevel stBuildingData = ILSSingleton<ILSDataManager>.inst.GetAssociationBuildingLevel(buffLevel+1);

        if (stBuildingData.iParam[buffIndex-1] > iContribution)
        {
            m_btnApply.isEnabled = false;
        }

        m_lblTitie.text = ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("assBuff{0}", buffIndex));

        m_lblLabel[0].text = string.Format("[030303]Lv.[-]{0} ▶ [030303]Lv.[-]{1}", buffLevel, buffLevel+1);
        // The benefit is the per-level step times the new level; for example, a step of 5 at new
        // level 4 displays 20.
        m_lblLabel[1].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("assBuff{0}Benefit", buffIndex)), (buffLevel+1) * ILSGlobal.m_assosiationUpgrade[buffIndex-1]);
        m_lblLabel[2].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "levelInfo"), stBuildingData.iParam[buffIndex-1]);
    }
    private void OnClickUpgrade()
    {
        // Zero is the field's value before any SetPopup call, so nothing is sent until a buff has
        // been chosen.
        if (m_buffIndex == 0)
            return;

        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationBuildingUpgrade(m_buffIndex);
        OnClickExit();
    }
}
