/*
 * Turns the JSON's "HomeTournamentInfoList" array into one CHomeTournamentInfo per element, each
 * built from the whole data and the element's index.
 */
using LitJson;

public class CHomeTournamentInfoList {

	public CHomeTournamentInfo[] cHomeTournamentInfo;
	public int nCount;

	private string szIndex = "HomeTournamentInfoList";

	public CHomeTournamentInfoList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cHomeTournamentInfo = new CHomeTournamentInfo[nCount];
		for (int i = 0; i < nCount; i++) {
			cHomeTournamentInfo[i] = new CHomeTournamentInfo(jData, i);
		}
	}
}
