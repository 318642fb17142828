/*
 * A reusable modal message box. ActivePopup resets the box, then uses the ePopupType to choose the
 * title key, icon, and whether the cancel and link buttons show. It writes the text into the label
 * for the current text direction and starts OnPopup. OnPopup polls each frame until OnClickOK or
 * OnClickCancel changes m_eResult, then sends OnPopupOK or OnPopupCancel with the handle to the
 * receiver object, so one receiver can tell several popups apart. FixedUpdate hides the box once a
 * result is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupMsg : ILSCtrl
{
    public UILabel m_lblTitle;
    public UILabel[] m_lblContent;
    public GameObject m_btnOK;
    public GameObject m_btnCancel;
    public GameObject m_btnLink;
    public UISprite m_sprPicture;

    private ePopupResult m_eResult = ePopupResult.Wait;
    private GameObject m_objReceive;
    /// <summary>
    /// Caller-chosen id passed back to the receiver with the result.
    /// </summary>
    private int m_handle;
	public ILSScaleAnimation anim;

    public void ActivePopup(int handle, GameObject objReceive, ePopupType eType, string strContent)
    {
		// Deactivating first also stops any OnPopup coroutine still waiting from an earlier popup,
		// since Unity stops coroutines on a deactivated object. That earlier receiver then gets no
		// callback.
		anim.close();
        gameObject.SetActive(false);
        // A null receiver falls back to the control manager's object.
        m_objReceive = (objReceive == null) ? ILSSingleton<ILSCtrlManager>.inst.gameObject : objReceive;
        m_handle = handle;

        // Warning, Update, Mail_OK and Maintenance hide cancel, and only Maintenance shows the
        // link button. The OK button is not touched here, and any other type keeps the previous
        // title, icon and buttons.
        if (eType == ePopupType.Warning)
        {
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("msg", "warning");
            m_btnCancel.gameObject.SetActive(false);
            m_btnLink.gameObject.SetActive(false);
            m_sprPicture.spriteName = "iconSet_warning";
        }
        else if (eType == ePopupType.Coution)
        {
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("msg", "coution");
            m_btnCancel.gameObject.SetActive(true);
            m_btnLink.gameObject.SetActive(false);
            m_sprPicture.spriteName = "iconSet_coution";
        }
        else if (eType == ePopupType.Confirm)
        {
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("msg", "confirm");
            m_btnCancel.gameObject.SetActive(true);
            m_btnLink.gameObject.SetActive(false);
            m_sprPicture.spriteName = "iconSet_Deco_Arrow";
        }
        else if (eType == ePopupType.Update)
        {
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("msg", "update");
            m_btnCancel.gameObject.SetActive(false);
            m_btnLink.gameObject.SetActive(false);
            m_sprPicture.spriteName = "iconSet_update";
        }
        else if (eType == ePopupType.UseItem)
        {
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("msg", "useItem");
            m_btnCancel.gameObject.SetActive(true);
            m_btnLink.gameObject.SetActive(false);
            m_sprPicture.spriteName = "Icon_Item_EquipReinforce";
        }
        else if (eType == ePopupType.Mail_OKCancel)
        {
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("msg", "notice");
            m_btnCancel.gameObject.SetActive(true);
            m_btnLink.gameObject.SetActive(false);
            m_sprPicture.spriteName = "Icon_Item_Mail";
        }
        else if (eType == ePopupType.Mail_OK)
        {
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("msg", "notice");
            m_btnCancel.gameObject.SetActive(false);
            m_btnLink.gameObject.SetActive(false);
            m_sprPicture.spriteName = "Icon_Item_Mail";
        }
		else if (eType == ePopupType.Maintenance)
		{
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("msg", "confirm");
            m_btnCancel.gameObject.SetActive(false);
            m_btnLink.gameObject.SetActive(true);
			m_sprPicture.spriteName = "iconSet_Deco_Arrow";
		}

        // Reset to Wait before showing the box, so the previous answer cannot end the new wait at
        // once.
        m_eResult = ePopupResult.Wait;
        gameObject.SetActive(true);
        // Label 1 is used when the language reads right to left and label 0 otherwise. The unused
        // one is hidden.
        m_lblContent[((ILSDataManager.IsAlignRight()) ? 0 : 1)].gameObject.SetActive(false);
        m_lblContent[((ILSDataManager.IsAlignRight()) ? 1 : 0)].gameObject.SetActive(true);
        m_lblContent[((ILSDataManager.IsAlignRight()) ? 1 : 0)].text = strContent;
        m_lblContent[((ILSDataManager.IsAlignRight()) ? 1 : 0)].gameObject.GetComponent<ILSLocalLabel>().UpdateAlignRight(false);

        StartCoroutine(OnPopup(handle));
    }

    public IEnumerator OnPopup(int handle)
    {
        Debug.Log(string.Format("popup handle{0}", handle));
        while ( m_eResult == ePopupResult.Wait )
        {
            yield return null;
        }

        if ( m_eResult == ePopupResult.OK )
        {
            // OK uses the default SendMessage options, so the receiver must implement OnPopupOK.
            // Cancel passes DontRequireReceiver, so OnPopupCancel is optional.
            m_objReceive.SendMessage("OnPopupOK", handle);
        }
        else if ( m_eResult == ePopupResult.Cancel )
        {
            m_objReceive.SendMessage("OnPopupCancel", handle, SendMessageOptions.DontRequireReceiver);
        }
    }

    void FixedUpdate()
    {
        // Closes the box once a button has set the result.
        if (gameObject.active && m_eResult != ePopupResult.Wait)
        {
            gameObject.SetActive(false);
        }
    }

    void OnClickCancel()
    {
        m_eResult = ePopupResult.Cancel;
    }

    void OnClickOK()
    {
        m_eResult = ePopupResult.OK;
    }

	void OnClickLink()
	{
		// 커뮤니티 공지사항 이동
		ILSGlobal.GoCummunity();
	}
}
