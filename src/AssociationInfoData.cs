/*
 * Builds CAssociationInfo objects of thirty-one fields from the AssociationInfoList array, one per
 * index, with the list class counting the entries first.
 */
using UnityEngine;

public class CAssociationInfo : CMessageBase {
	string	szIndex = "AssociationInfoList";
	public CAssociationInfo()
	{
		param = new string[31];
	}
	public CAssociationInfo(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 31);
	}
	public CAssociationInfo(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 31, nArrayIndex);
	}
}
public class CAssociationInfoList {
	string	szIndex = "AssociationInfoList";
	public CAssociationInfo[] cAssociationInfo;
	public int	nCount;
	public CAssociationInfoList() {}
	public CAssociationInfoList(LitJson.JsonData jData)
	{
		// Both classes use the same key, so the count matches what the entries read: with three
		// entries nCount is 3 and indices 0 to 2 are built.
		nCount = jData[szIndex].Count;
		cAssociationInfo = new CAssociationInfo[nCount];
		for (int i=0; i<nCount; i++)
		{
			CAssociationInfo	cInfo = new CAssociationInfo(jData, i);
			cAssociationInfo[i] = cInfo;
		}
	}
}
