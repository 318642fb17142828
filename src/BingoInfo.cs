/*
 * Reads the BingoInfo key of a JSON reply into two fields through SetData.
 */
using UnityEngine;

public class CBingoInfo : CMessageBase {
	string	szIndex = "BingoInfo";
	public CBingoInfo()
	{
		param = new string[2];
	}
	public CBingoInfo(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 2);
	}
	public CBingoInfo(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 2, nArrayIndex);
	}
}
