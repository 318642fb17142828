/*
 * Sets up a reward item. SetPreviewItem puts one of four materials on the first child's renderer,
 * chosen by item type. SetReceiveItem fills the icon, name and extra-text labels from a received
 * item's parameters and the item data table.
 */
using UnityEngine;

public class ILSCtrlRewardItem : ILSCtrl 
{
	public UILabel m_lblName;
    public UILabel m_lblCount;	
	public UISprite m_sprBG;
    public UISprite m_sprIcon;
	
	public void SetPreviewItem( int iItemType, Material[] MaterialReward3D )
	{	
		// Item types map to material indexes: 21 gives 0, 1 or 4 give 1, 11 gives 2, and 26 gives
		// 3. Any other type falls back to 0.
		int idx = 0;
		if( iItemType == 21 )
			idx = 0;
		else if(( iItemType == 1) || ( iItemType == 4 ))
			idx = 1;
		else if( iItemType == 11 )
			idx = 2;
        else if (iItemType == 26)
            idx = 3;
		
        transform.GetChild(0).GetComponent<Renderer>().material = MaterialReward3D[idx];
	}
	
	public void SetReceiveItem( eILSReceiveItemType type, CReceiveItem cReceiveItem )
	{		
		// Parameter 0 is the item id; parameters 7 and 8 feed the name prefix and the SP bonus.
		int iItemID = System.Convert.ToInt32(cReceiveItem.param[0]);
		int iUpgradeClubSNSID = System.Convert.ToInt32(cReceiveItem.param[7]);	
		int iPlusSP = System.Convert.ToInt32(cReceiveItem.param[8]);			
				
		string szName = string.Empty;
        string szCount = string.Empty;
		string szIcon = string.Empty;
		
		if(  iItemID > 0 )
		{			
			sDataItem cItem = ILSSingleton<ILSDataManager>.inst.GetItem(iItemID);
			if( cItem.iID != 0 )	
			{			
				string szItemType = ILSSingleton<ILSDataManager>.inst.GetString( "item", cItem.szKeyType);
				string szItemName = ILSSingleton<ILSDataManager>.inst.GetString( "item", cItem.szKeyName);
				string szItemDes1 = ILSSingleton<ILSDataManager>.inst.GetString( "item", cItem.szKeyDes1);
				
				szName = string.Format("{0}", szItemName );				
				// "_empty" means the item has no custom text. In that case the extra label shows
				// only an SP bonus, and only for a match reward of item 1.
				if( szItemDes1 != "_empty" ) // custom
					szCount = string.Format( "[ffba00]{0}[-]", szItemDes1 );
				else
				{
					int iBouns = 0;
					
					if(( type == eILSReceiveItemType.eMatchReward ) &&
						( iItemID == 1 ))
					{
						iBouns = iPlusSP;
					}
					
					// Amounts above 1 are put before the name, so 2500 becomes "2,500 name".
					if( iUpgradeClubSNSID > 1 )
						szName = string.Format( "{0:n0} {1}", iUpgradeClubSNSID, szName );

					if( iBouns > 0 )
						szCount = string.Format( "[ffba00]+{0:n0} SP[-]", iBouns );
				}
				szIcon = string.Format("Icon_Item_{0}", cItem.szKeyType );
			}
		}
		// If the id is 0 or below, or the item is not found, the icon, name and extra text are all
		// cleared.
		m_sprIcon.spriteName = szIcon;	
		m_lblName.text = string.Format("{0}", szName );
        m_lblCount.text = szCount;
	}
}
