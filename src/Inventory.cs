/*
 * Turns the InventoryList array of a JSON reply into CInventory objects of three fields, one per
 * entry, in array order.
 */
using UnityEngine;

public class CInventory : CMessageBase {
	string	szIndex = "InventoryList";
	public CInventory()
	{
		param = new string[3];
	}
	public CInventory(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 3);
	}
	public CInventory(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 3, nArrayIndex);
	}
}
public class CInventoryList {
	string	szIndex = "InventoryList";
	public CInventory[] cInventory;
	public int	nCount;
	public CInventoryList() {}
	public CInventoryList(LitJson.JsonData jData)
	{
		// An empty array gives nCount 0, a zero-length cInventory and no element reads.
		nCount = jData[szIndex].Count;
		cInventory = new CInventory[nCount];
		for (int i=0; i<nCount; i++)
		{
			CInventory	cInfo = new CInventory(jData, i);
			cInventory[i] = cInfo;
		}
	}
}
