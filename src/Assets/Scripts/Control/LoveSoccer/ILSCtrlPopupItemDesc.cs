/*
 * Shows one equipment item's stats and actions, either for an item in the cabinet or for one
 * equipped on a player. Each entry point fills the shared item fields and then calls
 * SetPopupCommon, which draws the labels and buttons and finally shows the popup. m_eLoc decides
 * which upgrade request is sent and whether the parent is told about changes. Upgrade, sell and
 * socket expansion go through confirm popups that call back to OnPopupOK or OnPopupCancel with a
 * handle.
 */
using UnityEngine;

public class ILSCtrlPopupItemDesc : ILSCtrl
{
	public ILSCtrlFieldItemEquip m_ctrlItem;

	public UILabel m_lblContent1;
	public UILabel m_lblContent2;
	public UILabel m_lblContent3;
	public UIImageButton m_btnUpgrade;
	public UIImageButton m_btnChange;
	public UIImageButton m_btnSell;
	public UIButtonMessage m_btnSocketExpantion;

	protected Transform m_parent;
	/// <summary>
	/// Set only by SetPopupByPlayer.
	/// </summary>
	protected int m_playerID = -1;
	protected int m_socketIndex;

	int itemType, itemPosType, itemGrade, itemLevel, itemLevelFail;
	/// <summary>
	/// m_iSocket -1 means no socket, which makes expansion possible. playerPos -1 marks the cabinet
	/// path.
	/// </summary>
	int m_iSocket = -1, playerPos, m_iCardType, m_iPlayerGrade;
	ILSCtrlItemCabinet m_item;

	protected eLoc m_eLoc;
	protected enum eLoc
	{
		InPlayer,
		InCabinet,
	}

	public void OnClickExit()
	{
		// Closing this popup also closes any socket info popup opened from it.
		ILSCtrlPopupSocketInfo ctrlPopup = (ILSCtrlPopupSocketInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo);
		if (ctrlPopup)
		{
			ctrlPopup.OnClickExit();
		}
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	void OnClickDetach()
	{
		// Detaching is done by the parent, which is called by message with the socket index.
		m_parent.SendMessage("OnClickEquipDetach", m_socketIndex); 
		OnClickExit();
	}

	void OnClickSell()
	{
		// The sell price comes from a table indexed by grade.
		string content = string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("sellItem"), ILSGlobal.m_cabinetSellSP[itemGrade]);
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)eCabinetPopupType.Sale, gameObject, ePopupType.Confirm, content);
	}

	void OnClickUpgrade()
	{
		// Upgrading costs the price of the next level; for example, a level 3 item checks table
		// entry 4.
		if (ILSSingleton<ILSClubManager>.inst.GetSP() < ILSGlobal.m_cabinetUpgradeSP[itemLevel+1])
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)eCtrl.Prompt, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP"));
			return;
		}

		// If the player holds any of inventory item 103, they are asked whether to use it. OK
		// sends flag 1 and Cancel sends 0, while holding none sends 0 directly.
		int cnt = ILSSingleton<ILSClubManager>.inst.GetInvenCount(103);
		if (cnt > 0)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)eCabinetPopupType.EquipUpgradeGuaranteed, gameObject, ePopupType.UseItem, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("equipReinforceGuarantee"), ILSSingleton<ILSDataManager>.inst.GetString("item", "EquipReinforce"), cnt));
		}
		else
		{
			if (m_eLoc == eLoc.InPlayer)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerPlayerUpgradeEquipment(m_playerID, m_socketIndex, 0);
			}
			else
			{
				// The cabinet item's id is parsed from its GameObject name.
				ILSSingleton<ILSWebServer>.inst.RequestWebServerUpgradeEquipment(System.Convert.ToInt32(m_item.name), 0);
			}
		}
	}

	public void OnSuccessUpgrade(CCabinet cabinet, int iResultParam)
	{
		ILSCtrlPopupEquipUpgrade ctrlPopupItemUpgrade = (ILSCtrlPopupEquipUpgrade)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEquipUpgrade);
		// The result popup gets the grade and level stored before the upgrade, together with the
		// returned cabinet data.
		ctrlPopupItemUpgrade.SetPopup(itemType, m_socketIndex, itemGrade, itemLevel, itemPosType, cabinet, iResultParam);

		if (m_eLoc == eLoc.InCabinet)
		{
			// Only the cabinet list is told to refresh; player equipment is not.
			m_parent.SendMessage("OnChangedUpdate", (int)eCabinetChangeType.Update);
		}
	}

	public void OnSuccessSell()
	{
		ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("proceeds"), m_item.GetItemName(), string.Format("{0:n0}SP", ILSGlobal.m_cabinetSellSP[itemGrade])));

		if (m_eLoc == eLoc.InCabinet)
		{
			m_parent.SendMessage("OnChangedUpdate", (int)eCabinetChangeType.Remove);
		}

		OnClickExit();
	}

	public void SetPopupByCabinet(Transform parent, ILSCtrlItemCabinet item)
	{
		m_eLoc = eLoc.InCabinet;
		m_parent = parent;
		m_item = item;
		// For cabinet items the wear type doubles as the socket index.
		m_socketIndex = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.WearType]);
		
		itemType = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Type]);
		itemPosType = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.PosType]);
		itemGrade = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Grade]);
		itemLevel = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.Level]);
		itemLevelFail = System.Convert.ToInt32(item.m_data.param[(int)eILSMSGCabinet.LevelFail]);
		// playerPos -1 tells SetPopupCommon to hide socket features.
		playerPos = -1;

		SetPopupCommon();
	}

	public void SetPopupByPlayer(Transform parent, int playerID, int weartype)
	{
		m_eLoc = eLoc.InPlayer;
		m_parent = parent;
		m_playerID = playerID;
		m_socketIndex = weartype;
		
		CPlayer cPlayer = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(m_playerID);
		
		// Each equip slot takes six consecutive player params; for example, slot 2 reads
		// Equip1Type + 12.
		itemType = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.Equip1Type + m_socketIndex*6]);
		itemPosType = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.Equip1PosType + m_socketIndex*6]);
		itemGrade = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.Equip1Grade + m_socketIndex*6]);
		itemLevel = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.Equip1Level + m_socketIndex*6]);
		itemLevelFail = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.Equip1LevelFail + m_socketIndex*6]);
		m_iSocket = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.Equip1Socket + m_socketIndex*6]);
		m_iCardType = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.CardType]);
		
		playerPos = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.Position]);
		m_iPlayerGrade = System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.Grade]);

		SetPopupCommon();
	}

	void OnClickSocketInfo()
	{
		ILSCtrlPopupSocketInfo ctrlPopup = (ILSCtrlPopupSocketInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo);
		if (ctrlPopup)
		{
			ctrlPopup.SetSocketInfo(eILSSocketType.Item, m_playerID, m_iPlayerGrade, m_iSocket, m_socketIndex, m_iCardType);
		}
	}

	protected void SetPopupCommon()
	{
		// Cabinet items are drawn with socket -1 whatever m_iSocket holds.
		m_ctrlItem.SetData(itemType, m_socketIndex, itemPosType, itemGrade, itemLevel, playerPos == -1 ? -1 : m_iSocket, m_iPlayerGrade);

		if (playerPos == -1)
		{
			m_btnSocketExpantion.gameObject.SetActive(false);
		}
		else
		{
			// An empty socket shows the expansion button only when the player holds at least one
			// of inventory item 101.
			if (m_iSocket == -1)
			{
				int cntSocket = ILSSingleton<ILSClubManager>.inst.GetInvenCount(101);
				m_btnSocketExpantion.gameObject.SetActive(cntSocket == 0 ? false : true);
			}
			else
			{
				m_btnSocketExpantion.gameObject.SetActive(false);

				ILSCtrlPopupSocketInfo ctrlPopup = (ILSCtrlPopupSocketInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo);
				// The socket info popup is refreshed only if it is already open.
				if (ctrlPopup && ctrlPopup.gameObject.activeInHierarchy)
				{
					ctrlPopup.SetSocketInfo(eILSSocketType.Item, m_playerID, m_iPlayerGrade, m_iSocket, m_socketIndex, m_iCardType);
				}

				// The buff notice shows only when this popup is being opened, not when it is
				// refreshed while visible. This holds because activation happens at the end of
				// this method.
				if (ILSSingleton<ILSClubManager>.inst.IsEnableBuff(eILSBuffEventID.SocketEnhance) && !gameObject.activeInHierarchy)
				{
					ILSCtrlPopupBuffDisplay ctrlBuff = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
					ctrlBuff.SetPopupEventBuff(eILSBuffEventID.SocketEnhance, 0.5f);
				}
			}
		}

		m_lblContent1.text = string.Empty;
		m_lblContent2.text = string.Empty;
		m_lblContent3.text = string.Empty;

		// CalcItemAbility adds into the array by ref, so it is zeroed first.
		float[] val = new float[(int)eStatDefine.Num];
		for(int i = 0; i < (int)eStatDefine.Num; i++)
		{
			val[i] = 0.0f;
		}

		ILSGlobal.CalcItemAbility(ref val, itemType, m_socketIndex, itemPosType, itemGrade, itemLevel, m_iSocket, m_iCardType, playerPos); 
		
		int cntAbility = 0;
		for (int i = 0; i < (int)eStatDefine.Num; i++)
		{
			// Only stats with a nonzero value are listed, one per line.
			if (val[i] != 0.0f)
			{
				if (cntAbility != 0)
				{
					m_lblContent1.text += "\n";
				}
				m_lblContent1.text += ILSSingleton<ILSDataManager>.inst.GetString("ability", i) + " " + string.Format("+{0:F1}", val[i]);
				cntAbility++;
			}
		}

		// A next-level preview and its cost appear only below level 10.
		if (itemLevel < 10)
		{
			for(int i = 0; i < (int)eStatDefine.Num; i++)
			{
				val[i] = 0.0f;
			}
			ILSGlobal.CalcItemAbility(ref val, itemType, m_socketIndex, itemPosType, itemGrade, itemLevel+1, m_iSocket, m_iCardType, playerPos); 
			
			cntAbility = 0;
			for (int i = 0; i < (int)eStatDefine.Num; i++)
			{
				if (val[i] != 0.0f)
				{
					if (cntAbility != 0)
					{
						m_lblContent2.text += "\n";
					}
					// A plus sign is added only for non-negative values, because negative values
					// already format with a minus.
					m_lblContent2.text += ILSSingleton<ILSDataManager>.inst.GetString("ability", i) + " " + string.Format("{0}{1:F1}", val[i] < 0.0f ? string.Empty : "+", val[i]);
					cntAbility++;
				}
			}

			m_lblContent3.text = string.Format("{0} : {1:n0} SP", ILSSingleton<ILSDataManager>.inst.GetString("label", "reinforceCost"), ILSGlobal.m_cabinetUpgradeSP[itemLevel+1]);
		}

		// Level 10 is the cap, so upgrading is disabled from there on.
		m_btnUpgrade.isEnabled = itemLevel >= 10 ? false : true;

		// Player items show Change; cabinet items show Sell.
		m_btnChange.gameObject.SetActive(m_eLoc == eLoc.InPlayer ? true : false);
		m_btnSell.gameObject.SetActive(m_eLoc == eLoc.InPlayer ? false : true);

		if (ILSSingleton<ILSClubManager>.inst.IsEnableBuff(eILSBuffEventID.EquipUpgrade) && !gameObject.activeInHierarchy)
		{
			ILSCtrlPopupBuffDisplay ctrlBuff = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
			ctrlBuff.SetPopupEventBuff(eILSBuffEventID.EquipUpgrade, 0.7f);
		}

		// Activation comes last so that the activeInHierarchy checks above see whether the popup
		// was already open.
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
	}

	void OnClickSocketExpantion()
	{
		int cntExpansion = ILSSingleton<ILSClubManager>.inst.GetInvenCount(101);
		// The message is formatted with how many of inventory item 101 the player holds.
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)eCabinetPopupType.SocketExpantion, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("socketExtention"), cntExpansion));
	}

	void OnPopupOK(int handle)
	{
		if (handle == (int)eCabinetPopupType.SocketExpantion)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerSocketExpansion(m_playerID, 0, m_socketIndex);
		}
		else if (handle == (int)eCabinetPopupType.Sale)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerSellEquipment(System.Convert.ToInt32(m_item.name));
		}
		else if (handle == (int)eCabinetPopupType.EquipUpgradeGuaranteed)
		{
			if (m_eLoc == eLoc.InPlayer)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerPlayerUpgradeEquipment(m_playerID, m_socketIndex, 1);
			}
			else
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerUpgradeEquipment(System.Convert.ToInt32(m_item.name), 1);
			}
		}
	}

	void OnPopupCancel(int handle)
	{
		// Declining the guaranteed item still upgrades, just without it (flag 0).
		if (handle == (int)eCabinetPopupType.EquipUpgradeGuaranteed)
		{
			if (m_eLoc == eLoc.InPlayer)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerPlayerUpgradeEquipment(m_playerID, m_socketIndex, 0);
			}
			else
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerUpgradeEquipment(System.Convert.ToInt32(m_item.name), 0);
			}
		}
	}
}
