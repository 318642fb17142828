/*
 * Builds CBingoLine objects of two fields from the BingoLineList array of a JSON reply, one per
 * index.
 */
using UnityEngine;

public class CBingoLine : CMessageBase {
	string	szIndex = "BingoLineList";
	public CBingoLine()
	{
		param = new string[2];
	}
	public CBingoLine(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 2);
	}
	public CBingoLine(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 2, nArrayIndex);
	}
}
public class CBingoLineList {
	string	szIndex = "BingoLineList";
	public CBingoLine[] cBingoLine;
	public int	nCount;
	public CBingoLineList() {}
	public CBingoLineList(LitJson.JsonData jData)
	{
		// The list reads its count under the same key the elements use, so every index from 0 to
		// nCount-1 exists.
		nCount = jData[szIndex].Count;
		cBingoLine = new CBingoLine[nCount];
		for (int i=0; i<nCount; i++)
		{
			CBingoLine	cInfo = new CBingoLine(jData, i);
			cBingoLine[i] = cInfo;
		}
	}
}
