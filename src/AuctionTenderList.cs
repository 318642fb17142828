/*
 * Turns the AuctionTenderList array of a JSON reply into CAuctionTender objects of nine fields,
 * one per entry, in array order.
 */
using UnityEngine;

public class CAuctionTender : CMessageBase {
	string	szIndex = "AuctionTenderList";
	public CAuctionTender()
	{
		param = new string[9];
	}
	public CAuctionTender(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 9);
	}
	public CAuctionTender(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 9, nArrayIndex);
	}
}
public class CAuctionTenderList {
	string	szIndex = "AuctionTenderList";
	public CAuctionTender[] cAuctionTender;
	public int	nCount;
	public CAuctionTenderList() {}
	public CAuctionTenderList(LitJson.JsonData jData)
	{
		nCount = jData[szIndex].Count;
		cAuctionTender = new CAuctionTender[nCount];
		for (int i=0; i<nCount; i++)
		{
			// Index i is passed through, so cAuctionTender[i] holds array entry i.
			CAuctionTender	cInfo = new CAuctionTender(jData, i);
			cAuctionTender[i] = cInfo;
		}
	}
}
