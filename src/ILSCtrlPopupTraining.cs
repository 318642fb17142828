/*
 * Lets the user choose a training camp for one slot of a player. SetPopup stores the player and
 * slot and disables the start button. UpdateControl lists the trainings, OnClickNation records the
 * choice and enables the button, and OnClickApply checks SP and asks for confirmation. OnPopupOK
 * closes the popup and, on handle 0, sends the request and shows a message with the camp name.
 */
using UnityEngine;

public class ILSCtrlPopupTraining : ILSCtrl
{
	public ILSCtrlItemTrainingNation m_pfItem;
	public ILSCtrlList m_ctrlView;
	public UIImageButton m_btnStart;

	private int m_iSelectedNation	= -1;

	int m_playerID	= -1;
	int m_slot		= -1;

	void Awake()
	{
		m_pfItem.gameObject.SetActive(false);
	}

	void OnClickExit()
	{
		this.gameObject.SetActive(false);

		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopup(Transform parent, int playerID ,int type)
	{
		this.gameObject.SetActive(true);

		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);

		m_playerID = playerID;
		m_slot = type;

		m_btnStart.isEnabled = false;
	}

	protected override void UpdateControl()
	{
		m_ctrlView.DeleteAllItem();

        m_ctrlView.BeginAdd();
		foreach (sDataTraining info in ILSSingleton<ILSDataManager>.inst.m_mapTaining.Values)
		{			
			//selfCamp이면 이미 설정해둔 훈련은 리스트에서 제외
			CPlayer player = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(m_playerID);
			int camp0 = System.Convert.ToInt32(player.param[(int)eILSMSGPlayer.TrainingCamp1]);
			int camp1 = System.Convert.ToInt32(player.param[(int)eILSMSGPlayer.TrainingCamp2]);
			int camp2 = System.Convert.ToInt32(player.param[(int)eILSMSGPlayer.TrainingCamp3]);
			// A training already set in another slot is skipped, while the one in this slot stays
			// listed. For slot 1 with camp0 = 7 and camp1 = 9, training 7 is hidden and 9 remains.
			if(info.iID == camp0 && m_slot != (int)eSelfCampSlot.slot_0)					continue;
			if(info.iID == camp1 && m_slot != (int)eSelfCampSlot.slot_1)					continue;
			if(info.iID == camp2 && m_slot != (int)eSelfCampSlot.slot_2)					continue;

			GameObject obj = m_ctrlView.Adding(m_pfItem.gameObject);
			// The item name and the button parameter both carry the training ID. m_iSelectedNation
			// is used as such an ID in GetTraingCamp, GetListItem and the request.
			obj.name = string.Format("{0}", info.iID);

			ILSCtrlItemTrainingNation pItem = obj.gameObject.GetComponent<ILSCtrlItemTrainingNation>();
			pItem.SetData(info);

			UIDragScrollView pDragScrollView = obj.gameObject.GetComponent<UIDragScrollView>();
			// Lets dragging on the item scroll the UIScrollView on the grid's parent.
			pDragScrollView.scrollView = m_ctrlView.m_grid.transform.parent.gameObject.GetComponent<UIScrollView>();

			ILoveSoccer.ILSButtonMessage pButtonMessage = obj.gameObject.GetComponent<ILoveSoccer.ILSButtonMessage>();
			pButtonMessage.parameter = info.iID;
		}
        m_ctrlView.EndAdd();

        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}

	public void OnClickNation(int idx)
	{
		m_iSelectedNation = idx;
		m_btnStart.isEnabled = true;
	}

	private void OnClickApply()
	{
		if(-1 != m_iSelectedNation)
		{
			sDataTraining nationInfo = ILSSingleton<ILSDataManager>.inst.GetTraingCamp(m_iSelectedNation);
			if( ILSSingleton<ILSClubManager>.inst.GetSP() >= nationInfo.iPrice )
			{
				// The confirmation text reuses the nation label of the chosen list item.
				string strCampName = m_ctrlView.GetListItem(m_iSelectedNation).GetComponent<ILSCtrlItemTrainingNation>().m_lblNation.text;

				string strMsg = string.Format("[00AAFF]{0} : {1}[-]\n{2}", ILSSingleton<ILSDataManager>.inst.GetString("label", "trainingCamp"), strCampName, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("continue"));
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, this.gameObject, ePopupType.Confirm, strMsg);
			}
			else { ILSSingleton<ILSCtrlManager>.inst.ActivePopup(102, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP"));  }
		}
	}

	void OnPopupOK(int handle)
	{
		if(-1 != m_iSelectedNation)
		{
			// Closes before checking the handle, so any answer dismisses the popup; with no
			// selection nothing happens.
			OnClickExit();

			if(0 == handle)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerTrainingCamp(m_playerID, (eILSTrainingCamp)m_iSelectedNation, m_slot );

				string strCampName = m_ctrlView.GetListItem(m_iSelectedNation).GetComponent<ILSCtrlItemTrainingNation>().m_lblNation.text;
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(20), strCampName));

				ILSCardManager.bChangedJustProperty = true;

			}
		}
	}
}
