/*
 * Turns the AdvertisementList array of a parsed JSON reply into CAdvertisement objects, one per
 * entry, each reading four fields through SetData.
 */
using UnityEngine;

public class CAdvertisement : CMessageBase {
	string	szIndex = "AdvertisementList";
	public CAdvertisement()
	{
		param = new string[4];
	}
	public CAdvertisement(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 4);
	}
	public CAdvertisement(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 4, nArrayIndex);
	}
}
public class CAdvertisementList {
	string	szIndex = "AdvertisementList";
	public CAdvertisement[] cAdvertisement;
	public int	nCount;
	public CAdvertisementList() {}
	public CAdvertisementList(LitJson.JsonData jData)
	{
		nCount = jData[szIndex].Count;
		cAdvertisement = new CAdvertisement[nCount];
		for (int i=0; i<nCount; i++)
		{
			// The whole reply is passed with index i, not the entry itself, so the element reads
			// the same key and picks entry i.
			CAdvertisement	cInfo = new CAdvertisement(jData, i);
			cAdvertisement[i] = cInfo;
		}
	}
}
