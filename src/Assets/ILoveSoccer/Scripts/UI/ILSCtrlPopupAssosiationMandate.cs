/*
 * Lets the user choose whether the member passed to SetPopup becomes leader or sub-leader, asks
 * for confirmation, then sends the matching change request. The member id and name stay in fields
 * between SetPopup and the confirm callback. The selection index, 1 or 2, drives both the label in
 * the question and the request that is sent.
 */
using UnityEngine;

public class ILSCtrlPopupAssosiationMandate : ILSCtrl {
    protected int m_iSelectIndex = 0;

    private void OnClickExit()
    { 
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }

    void OnDisable()
    {  
    }

    private string m_strName;
    private int m_iID;

    public void SetPopup(int userID, string strName)
    {  
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );
        m_iID = userID;
        m_strName = strName;
        // Initializes the toggles and selects option 1 as the default, which maps to sub-leader
        // below.
        ILSPanel.InitToggle(2);
        OnClickType(1);
    }

    private void OnClickType(int idx)
    {
        m_iSelectIndex = idx;
    }



    private void OnClickApply()
    {

        if (m_iSelectIndex == 0)
            return;

        // The selected index goes in as the popup's first argument, and the label is leader for 2
        // and subLeader otherwise.
        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(m_iSelectIndex, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("assosiationMandate"), m_strName, ILSSingleton<ILSDataManager>.inst.GetString("label", (m_iSelectIndex == 2) ? "leader" : "subLeader")));
    }
    private void OnPopupOK(int handle)
    {
        // The same values are checked here: 2 sends the leader change and 1 the sub-leader change,
        // and the popup closes in every case.
        if (handle == 2)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationLeaderChange(m_iID);
        }
        else if (handle == 1)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationSubLeaderChange(m_iID);
        }
        OnClickExit();
    }
}
