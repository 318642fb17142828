/*
 * Reads the ChatInfo key of a JSON reply into one field through SetData.
 */
using UnityEngine;

public class CChatInfo : CMessageBase {
	string	szIndex = "ChatInfo";
	public CChatInfo()
	{
		param = new string[1];
	}
	public CChatInfo(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 1);
	}
	public CChatInfo(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 1, nArrayIndex);
	}
}
