/*
 * Fills one shop row from the string fields of a CShop record and the player's contribution. The
 * item ID at position 0 tags the buy button and looks up the item data that gives the icon, the
 * name and the quantity, and the price comes from position 4.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemAssosiationShopList : ILSCtrl
{
	public UISprite m_sprIcon;
	public UIImageButton m_btnBuy;
	public UILabel m_lblItemDesc;
	public UILabel m_lblItemName;
	public UILabel m_lblPrice;
	
    public void SetData(CShop data, int iMyContribution)
    {
		int id = System.Convert.ToInt32(data.param[0]);
		string sprite = data.param[3];
		int cost = System.Convert.ToInt32(data.param[4]);

		int limitType = System.Convert.ToInt32(data.param[6]);
		int limitCount = System.Convert.ToInt32(data.param[7]);
		// A limit type of 0 always counts as items left; otherwise items are left only while the
		// type value exceeds the count at position 7. Buying also needs a nonzero contribution.
		bool leftItemCount = limitType == 0 || limitType > limitCount ? true : false;

		m_btnBuy.isEnabled = leftItemCount && iMyContribution != 0 ? true : false;
		m_btnBuy.gameObject.GetComponent<ILSButtonMessage>().parameter = id;

		sDataItem itemData = ILSSingleton<ILSDataManager>.inst.GetItem(id);
		m_sprIcon.spriteName = string.Format("Icon_Item_{0}", itemData.szKeyName);
		m_lblItemName.text = string.Format("{0} x {1}", ILSSingleton<ILSDataManager>.inst.GetString("item", itemData.szKeyName), itemData.G1);
		m_lblPrice.text = string.Format("{0} {1}", cost, ILSSingleton<ILSDataManager>.inst.GetString("label", "contribute"));
    }
}
