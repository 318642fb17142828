/*
 * Reads the LastSeasonRankInfo key of a JSON reply into eight fields through SetData, optionally
 * at an array index.
 */
using UnityEngine;

public class CLastSeasonRankInfo : CMessageBase {
	string	szIndex = "LastSeasonRankInfo";
	public CLastSeasonRankInfo()
	{
		param = new string[8];
	}
	public CLastSeasonRankInfo(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 8);
	}
	public CLastSeasonRankInfo(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 8, nArrayIndex);
	}
}
