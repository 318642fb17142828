/*
 * Reads the PriceInfo key of a JSON reply into nine fields through SetData.
 */
using UnityEngine;

public class CPriceInfo : CMessageBase {
	string	szIndex = "PriceInfo";
	public CPriceInfo()
	{
		param = new string[9];
	}
	public CPriceInfo(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 9);
	}
	public CPriceInfo(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 9, nArrayIndex);
	}
}
