/*
 * Shows one club registered for auction from a CAuctionRegister record, using the same field
 * positions as the closed-auction row (emblem 5, name 2, nation 3, level 4). The tender button is
 * always enabled and tagged with the record ID at position 0, so a click reports which
 * registration it belongs to.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemAuctionRegister : ILSCtrl
{
	public ILSCtrlEmblem m_ctrlEmblem;
	public UILabel m_lblNation;
	public UILabel m_lblClubName;
	public UILabel m_lblClubLevel;
	public UIImageButton m_btnTender;
	
    public void SetData(CAuctionRegister data)
    {
		int id = System.Convert.ToInt32(data.param[0]);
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
		
		m_btnTender.isEnabled = true;
		m_btnTender.gameObject.GetComponent<ILSButtonMessage>().parameter = id;
    }
}
