/*
 * Lists the player's memos in a popup. SetPopup only asks the web server for the list, and SetList
 * opens the popup, takes the input collider and starts OnSetList to build one row per memo. Read
 * and delete clicks send web requests by memo index, and send opens the e-mail popup. Disabling
 * the object clears all rows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupMemo : ILSCtrl
{
	public ILSCtrlItemMemo m_pfItem;
	public ILSCtrlList m_ctrlView;

	public UIImageButton m_btnSend;

	protected int m_iCurCategory = 0;
	protected int m_iSelectedSlot = 0;
	protected int m_iPlayerID;
	protected int m_iSelectedItem = -1;

	void OnClickExit()
	{
		this.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}

	public IEnumerator OnSetList(CMemoList list)
	{
		// When old rows exist, it clears them and waits one frame before adding new ones.
		if (m_ctrlView.GetChildCount() > 0)
		{
			m_ctrlView.DeleteAllItem();
			yield return null;
		}

		m_ctrlView.BeginAdd();
		for (int i = 0; i < list.nCount; i++)
		{
			CMemo cMemo = list.cMemo[i];

			GameObject obj = m_ctrlView.Adding(m_pfItem.gameObject);
			// Rows are named after the memo id in param[0].
			obj.name = string.Format("{0}", cMemo.param[0]);
			ILSCtrlItemMemo ctrl = obj.GetComponent<ILSCtrlItemMemo>();
			ctrl.SetMemoData(cMemo);
		}
		m_ctrlView.EndAdd();

		ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
		// The memo alarm is updated only after the list has been built.
		ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.Memo);
		yield break;
	}

	void OnClickMemoGet(int idx)
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerReadMemo(idx);
	}

	public void OnClickMemoDel(int idx)
	{
		// The row is hidden and the grid rearranged right after the delete request is sent,
		// without waiting for a server reply.
		ILSCtrlItemMemo item = m_ctrlView.GetListItem(idx).GetComponent<ILSCtrlItemMemo>();
		if (item)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerDeleteMemo(idx);

			item.gameObject.SetActive(false);
			ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
		}
	}

	void OnClickSend()
	{
		ILSCtrlPopupEMail ctrlPopup = (ILSCtrlPopupEMail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMemoSend);
		ctrlPopup.SetPopup(-1, string.Empty);
	}

	public void SetPopup()
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMemoList();
	}

	public void SetList(object list)
	{
		// The popup is activated before StartCoroutine, since a coroutine cannot start on an
		// inactive object.
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);
		StartCoroutine(OnSetList((CMemoList)list));
	}

	void OnDisable()
	{
		m_ctrlView.DeleteAllItem();
	}
}
