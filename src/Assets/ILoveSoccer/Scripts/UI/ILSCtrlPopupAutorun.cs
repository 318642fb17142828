/*
 * Asks how many automatic matches to run, capped by an inventory count, and reports the choice
 * back to the object that opened the popup. The clamped count is stored in the static m_limitCnt.
 * It stays readable after OnClickOK sends OnPopupOK with argument 10 to that object and closes the
 * popup.
 */
using UnityEngine;

public class ILSCtrlPopupAutorun : ILSCtrl {

    public static int m_limitCnt = 0;

    public UILabel          m_lblContents;
    public UIInput          m_inpCount;

    private GameObject m_objReceive;
    private int maxCnt;

    private void OnClickExit()
    { 
        this.transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }

    public void SetPopupAutorun(GameObject objParent)
    {
        this.gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
        m_objReceive = objParent;
        maxCnt = ILSSingleton<ILSClubManager>.inst.GetInvenCount(102);
        m_lblContents.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("startAutoMatch"), maxCnt);
        m_inpCount.value = string.Format( "{0}" , maxCnt );
    }

    private void OnClickOK()
    {

        // Clamping runs before notifying, so m_limitCnt already holds the bounded value when
        // OnPopupOK is received.
        OnChangeInputCount();
        m_objReceive.SendMessage( "OnPopupOK" , 10 , SendMessageOptions.RequireReceiver);

        OnClickExit();
    }

    public void OnChangeInputCount() 
    {

        int ex;
        // A failed parse leaves ex at 0, so text such as abc becomes 1; with maxCnt 12, an input
        // of 50 becomes 12.
        int.TryParse(m_inpCount.value, out ex);
        if ( ex > maxCnt )
        {

            m_inpCount.value = string.Format("{0}", maxCnt);
        }

        if ( ex < 1 )
        {
            m_inpCount.value = string.Format("{0}", 1);
        }

        m_limitCnt = System.Convert.ToInt32(m_inpCount.value);



    }
}
