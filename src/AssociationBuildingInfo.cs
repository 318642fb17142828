/*
 * Reads the AssociationBuildingInfo key of a parsed JSON reply into fourteen fields through
 * SetData, optionally at a given array index.
 */
using UnityEngine;

public class CAssociationBuildingInfo : CMessageBase {
	string	szIndex = "AssociationBuildingInfo";
	public CAssociationBuildingInfo()
	{
		param = new string[14];
	}
	public CAssociationBuildingInfo(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 14);
	}
	public CAssociationBuildingInfo(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 14, nArrayIndex);
	}
}
