/*
 * Reads dream league data from a JSON reply: CDreamLeagueInfo takes six fields from
 * DreamLeagueInfo, and the club list builds one thirteen-field CDreamLeagueClub per
 * DreamLeagueClubList entry.
 */
using UnityEngine;

public class CDreamLeagueInfo : CMessageBase {
	string	szIndex = "DreamLeagueInfo";
	public CDreamLeagueInfo()
	{
		param = new string[6];
	}
	public CDreamLeagueInfo(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 6);
	}
	public CDreamLeagueInfo(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 6, nArrayIndex);
	}
}
public class CDreamLeagueClub : CMessageBase {
	string	szIndex = "DreamLeagueClubList";
	public CDreamLeagueClub() {
		param = new string[13];
	}
	public CDreamLeagueClub(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 13);
	}
	public CDreamLeagueClub(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 13, nArrayIndex);
	}
}
public class CDreamLeagueClubList {
	string	szIndex = "DreamLeagueClubList";
	public CDreamLeagueClub[] cDreamLeagueClub;
	public int	nCount;
	public CDreamLeagueClubList() {}
	public CDreamLeagueClubList(LitJson.JsonData jData)
	{
		// With five club entries nCount is 5 and clubs are built for indices 0 to 4; an empty
		// array leaves a zero-length array.
		nCount = jData[szIndex].Count;
		cDreamLeagueClub = new CDreamLeagueClub[nCount];
		for (int i=0; i<nCount; i++)
		{
			CDreamLeagueClub	cInfo = new CDreamLeagueClub(jData, i);
			cDreamLeagueClub[i] = cInfo;
		}
	}
}
