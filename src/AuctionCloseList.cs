/*
 * Converts the AuctionCloseList array of a JSON reply into CAuctionClose objects of sixteen
 * fields, one per entry, each built from the root data and its index.
 */
using UnityEngine;

public class CAuctionClose : CMessageBase {
	string	szIndex = "AuctionCloseList";
	public CAuctionClose()
	{
		param = new string[16];
	}
	public CAuctionClose(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 16);
	}
	public CAuctionClose(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 16, nArrayIndex);
	}
}
public class CAuctionCloseList {
	string	szIndex = "AuctionCloseList";
	public CAuctionClose[] cAuctionClose;
	public int	nCount;
	public CAuctionCloseList() {}
	public CAuctionCloseList(LitJson.JsonData jData)
	{
		// An empty array yields nCount 0, a zero-length cAuctionClose and no element reads.
		nCount = jData[szIndex].Count;
		cAuctionClose = new CAuctionClose[nCount];
		for (int i=0; i<nCount; i++)
		{
			CAuctionClose	cInfo = new CAuctionClose(jData, i);
			cAuctionClose[i] = cInfo;
		}
	}
}
