/*
 * Combines two equipment items. SetPopup records the first item and shows the cost for its grade.
 * OnClickItemSelect opens the picker with the first item's id, type and grade. SetSelectedItem
 * records the second item, previews the possible results and enables the combine button.
 * OnClickApply checks SP and asks for confirmation, then OnPopupOK sends both ids and closes the
 * popup.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupItemCombine : ILSCtrl
{
	public ILSCtrlFieldItemEquip m_ctrlItem1;
	public ILSCtrlFieldItemEquip m_ctrlItem2;
	public UILabel m_lblResult;
	public UILabel m_lblPrice;
	public UIImageButton m_btnCombine;

	protected Transform m_parent;
	protected int m_itemID1;
	protected int m_itemID2;

	int m_itemType;
	int m_itemWearType;
	int m_itemPosType;
	int m_itemGrade;
	int m_itemLevel;
	int m_itemLevelFail;

	public ILSCtrlList m_listNation;
	public ILSCtrlFieldItemEquip m_prefNation;

	public void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopup(Transform parent, ILSCtrlItemCabinet item)
	{
		gameObject.SetActive(true);
		// Clears the previews from an earlier combine before a new second item is chosen.
		m_listNation.DeleteAllItem();
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		m_ctrlItem2.gameObject.SetActive(false);

		// Combining stays disabled until SetSelectedItem has recorded a second item.
		m_btnCombine.isEnabled = false;

		m_lblResult.gameObject.SetActive(false);
		m_lblResult.text = ILSSingleton<ILSDataManager>.inst.GetString("itemCombine", "select");
		m_lblResult.gameObject.SetActive(true);

		m_parent = parent;
		m_itemID1 = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.ID]);
		m_itemType = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Type]);
		m_itemWearType = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.WearType]);
		m_itemPosType = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.PosType]);
		m_itemGrade = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Grade]);
		m_itemLevel = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Level]);
		m_itemLevelFail = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.LevelFail]);

		m_ctrlItem1.SetData(m_itemType, m_itemWearType, m_itemPosType, m_itemGrade, m_itemLevel, -1, 0);
		// The cost depends only on the first item's grade.
		m_lblPrice.text = string.Format("{0:n0}", ILSGlobal.m_itemCombineSP[m_itemGrade]);
	}

	public void SetSelectedItem(ILSCtrlItemCabinet item)
	{
		m_itemID2 = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.ID]);
		int itemType = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Type]);
		int itemWearType = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.WearType]);
		int itemPosType = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.PosType]);
		int itemGrade = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Grade]);
		int itemLevel = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Level]);
		int itemLevelFail = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.LevelFail]);
		
		m_ctrlItem2.SetData(itemType, itemWearType, itemPosType, itemGrade, itemLevel, -1, 0);
		m_ctrlItem2.gameObject.SetActive(true);

		m_listNation.DeleteAllItem();
		
		m_lblResult.gameObject.SetActive(false);
		string szCombine = string.Format("{0}", ILSGlobal.m_szGradeName[itemGrade]);
		// When both items are level 10, the preview lists every type from the first item's type up
		// to ITEM_KIT (not included), with three wear types each. Only the first item's own type
		// keeps the level; every other type shows level 0.
		if (m_itemLevel == 10 && itemLevel == 10)
		{
			int endItemTypeIndex = (int)eCabinetItemType.ITEM_KIT;
			for(int i = m_itemType; i < endItemTypeIndex; i++)
			{
				for(int j = 0; j < 3; j++)
				{
					ILSCtrlFieldItemEquip ctrlItem = m_listNation.AddItem(m_prefNation.gameObject).gameObject.GetComponent<ILSCtrlFieldItemEquip>();
					ctrlItem.SetData(i, j, 0, itemGrade, m_itemType == i ? itemLevel : 0, -1, 0);
				}
			}
		}
		else
		{
			// Below grade 5 the preview shows six results: three at the second item's grade and
			// three one grade higher. At grade 5 and above it shows three at the same grade.
			if (itemGrade < 5)
			{
				for(int i = 0; i < 2; i++)
				{
					for(int j = 0; j < 3; j++)
					{
						ILSCtrlFieldItemEquip ctrlItem = m_listNation.AddItem(m_prefNation.gameObject).gameObject.GetComponent<ILSCtrlFieldItemEquip>();
						// The type comes from the first item, but the grade comes from the second
						// item.
						ctrlItem.SetData(m_itemType, j, 0, itemGrade + i, 0, -1, 0);
					}
				}
			}
			else
			{
				for(int j = 0; j < 3; j++)
				{
					ILSCtrlFieldItemEquip ctrlItem = m_listNation.AddItem(m_prefNation.gameObject).gameObject.GetComponent<ILSCtrlFieldItemEquip>();
					ctrlItem.SetData(m_itemType, j, 0, itemGrade, 0, -1, 0);
				}
			}
		}
		ILSGridController.ArrangeGrid(m_listNation.m_grid, true);

		m_lblResult.text = ILSSingleton<ILSDataManager>.inst.GetString("itemCombine", "normal1");
		m_lblResult.gameObject.SetActive(true);
		m_btnCombine.isEnabled = true;
	}
	
	void OnClickItemSelect()
	{
		Debug.Log("OnClickItemSelect");
		ILSCtrlPopupCabinetSelectItem ctrlPopup = (ILSCtrlPopupCabinetSelectItem)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCabinetSelectItem);
		if (ctrlPopup)
		{
			ctrlPopup.SetPopup(m_itemID1, m_itemType, m_itemGrade);
		}
	}
	
	void OnClickApply()
	{
		// SP is checked before confirming, so a player who lacks SP gets a plain prompt with no
		// callback.
		if (ILSSingleton<ILSClubManager>.inst.GetSP() < ILSGlobal.m_itemCombineSP[m_itemGrade])
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)eCtrl.Prompt, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP"));
			return;
		}
		
		string content = ILSSingleton<ILSDataManager>.inst.GetPopupMessage("continue");
		// Passing this gameObject with the Combine handle routes the confirm back to OnPopupOK.
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)eCabinetPopupType.Combine, gameObject, ePopupType.Confirm, content);
	}
	
	void OnPopupOK(int handle)
	{
		if (handle == (int)eCabinetPopupType.Combine)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerCombineEquipment(m_itemID1, m_itemID2);
			// The popup closes as soon as the request is sent; it does not wait for the reply.
			OnClickExit();
		}
	}
}
