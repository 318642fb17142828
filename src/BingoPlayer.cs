/*
 * Builds CBingoPlayer objects of two fields from the BingoPlayerList array of a JSON reply, one
 * per entry, in array order.
 */
using UnityEngine;

public class CBingoPlayer : CMessageBase {
	string	szIndex = "BingoPlayerList";
	public CBingoPlayer()
	{
		param = new string[2];
	}
	public CBingoPlayer(LitJson.JsonData jData)
	{
        SetData(jData, szIndex, 2);
	}
	public CBingoPlayer(LitJson.JsonData jData, int nArrayIndex) {
        SetData(jData, szIndex, 2, nArrayIndex);
	}
}
public class CBingoPlayerList {
	string	szIndex = "BingoPlayerList";
	public CBingoPlayer[] cBingoPlayer;
	public int	nCount;
	public CBingoPlayerList() {}
	public CBingoPlayerList(LitJson.JsonData jData)
	{
		nCount = jData[szIndex].Count;
		cBingoPlayer = new CBingoPlayer[nCount];
		for (int i=0; i<nCount; i++)
		{
			// The root data is passed with index i; the element looks up BingoPlayerList itself.
			CBingoPlayer	cInfo = new CBingoPlayer(jData, i);
			cBingoPlayer[i] = cInfo;
		}
	}
}
