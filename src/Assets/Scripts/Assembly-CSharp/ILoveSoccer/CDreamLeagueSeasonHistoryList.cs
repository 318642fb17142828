/*
 * Builds one CDreamLeagueSeasonHistory for each element of the DreamLeagueSeasonHistoryList array,
 * in array order, each from its own index; nCount holds the array length, and an empty array gives
 * a zero-length result.
 */
using LitJson;

public class CDreamLeagueSeasonHistoryList {

	public CDreamLeagueSeasonHistory[] cDreamLeagueSeasonHistory;
	public int nCount;

	private string szIndex = "DreamLeagueSeasonHistoryList";

	public CDreamLeagueSeasonHistoryList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cDreamLeagueSeasonHistory = new CDreamLeagueSeasonHistory[nCount];
		for (int i = 0; i < nCount; i++) {
			cDreamLeagueSeasonHistory[i] = new CDreamLeagueSeasonHistory(jData, i);
		}
	}
}
