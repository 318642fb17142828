/*
 * Reads the AssociationMemberList array of a JSON reply into CAssociationMember objects of
 * thirteen fields, one per index, kept in the array's order.
 */
using UnityEngine;

public class CAssociationMember : CMessageBase {
	string	szIndex = "AssociationMemberList";
	public CAssociationMember()
	{
		param = new string[13];
	}
	public CAssociationMember(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 13);
	}
	public CAssociationMember(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 13, nArrayIndex);
	}
}
public class CAssociationMemberList {
	string	szIndex = "AssociationMemberList";
	public CAssociationMember[] cAssociationMember;
	public int	nCount;
	/// <summary>
	/// The parameterless constructor leaves cAssociationMember null and nCount at zero.
	/// </summary>
	public CAssociationMemberList() {}
	public CAssociationMemberList(LitJson.JsonData jData)
	{
		// An empty array gives nCount 0 and a zero-length array.
		nCount = jData[szIndex].Count;
		cAssociationMember = new CAssociationMember[nCount];
		for (int i=0; i<nCount; i++)
		{
			CAssociationMember	cInfo = new CAssociationMember(jData, i);
			cAssociationMember[i] = cInfo;
		}
	}

}
