/*
 * Reads the ExternalEventInfo key of a JSON reply into two fields through SetData, optionally at
 * an array index.
 */
using UnityEngine;

public class CExternalEventInfo : CMessageBase {
	string	szIndex = "ExternalEventInfo";
	public CExternalEventInfo()
	{
		param = new string[2];
	}
	public CExternalEventInfo(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 2);
	}
	public CExternalEventInfo(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 2, nArrayIndex);
	}
}
