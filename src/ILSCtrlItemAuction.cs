/*
 * Fills one auction slot at position nIndex. A positive club ID at param 1 means the slot is
 * taken: emblem, name, nation and level are shown and the register button is disabled. Otherwise
 * those widgets are hidden and the button is enabled for every slot except index 0. In both cases
 * the button carries nIndex as its parameter.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemAuction : ILSCtrl
{
	public ILSCtrlEmblem m_ctrlEmblem;
	public UILabel m_lblNation;
	public UILabel m_lblClubName;
	public UILabel m_lblClubLevel;
	public UIImageButton m_btnRegister;
	
    public void SetData(int nIndex, CAuctionRegister data)
    {
		int nID = System.Convert.ToInt32(data.param[1]);
		
		if (nID > 0)
		{
			m_ctrlEmblem.SetEmblem(System.Convert.ToInt32(data.param[5]));
			m_ctrlEmblem.gameObject.SetActive(true);
			m_lblClubName.text = data.param[2];
			m_lblClubName.gameObject.SetActive(true);
			m_szItemName = m_lblClubName.text;
			
			string nation = ILSGlobal.ParseClubNation(data.param[3]);
			m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(nation).szName;
			m_lblNation.gameObject.SetActive(true);

			m_lblClubLevel.text = string.Format("[030303]Lv.[-]{0}", data.param[4]);
			m_lblClubLevel.gameObject.SetActive(true);
			
			m_btnRegister.isEnabled = false;
		}
		else
		{
			// An empty slot clears the item name, so no earlier club name stays on a reused row.
			m_szItemName = string.Empty;
			
			m_ctrlEmblem.gameObject.SetActive(false);
			m_lblClubName.gameObject.SetActive(false);
			m_lblNation.gameObject.SetActive(false);
			m_lblClubLevel.gameObject.SetActive(false);

			m_btnRegister.isEnabled = nIndex == 0 ? false : true;
		}

		m_btnRegister.gameObject.GetComponent<ILSButtonMessage>().parameter = nIndex;
    }
}
