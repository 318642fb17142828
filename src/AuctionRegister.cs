/*
 * Converts the AuctionRegisterList array of a JSON reply into CAuctionRegister objects, sixteen
 * fields each, built one per index by the list class.
 */
using UnityEngine;

public class CAuctionRegister : CMessageBase {
	string	szIndex = "AuctionRegisterList";
	public CAuctionRegister()
	{
		// Sixteen matches the field count the other constructors pass to SetData.
		param = new string[16];
	}
	public CAuctionRegister(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 16);
	}
	public CAuctionRegister(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 16, nArrayIndex);
	}
}
public class CAuctionRegisterList {
	string	szIndex = "AuctionRegisterList";
	public CAuctionRegister[] cAuctionRegister;
	public int	nCount;
	public CAuctionRegisterList() {}
	public CAuctionRegisterList(LitJson.JsonData jData)
	{
		nCount = jData[szIndex].Count;
		cAuctionRegister = new CAuctionRegister[nCount];
		for (int i=0; i<nCount; i++)
		{
			CAuctionRegister	cInfo = new CAuctionRegister(jData, i);
			cAuctionRegister[i] = cInfo;
		}
	}
}
