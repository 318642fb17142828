/*
 * Builds one CWorldRankingSeasonHistory for each element of the WorldRankingSeasonHistoryList
 * array, in array order, each from its own index; nCount holds the array length, and an empty
 * array gives a zero-length result.
 */
using LitJson;

public class CWorldRankingSeasonHistoryList {

	public CWorldRankingSeasonHistory[] cWorldRankingSeasonHistory;
	public int nCount;

	private string szIndex = "WorldRankingSeasonHistoryList";

	public CWorldRankingSeasonHistoryList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cWorldRankingSeasonHistory = new CWorldRankingSeasonHistory[nCount];
		for (int i = 0; i < nCount; i++) {
			cWorldRankingSeasonHistory[i] = new CWorldRankingSeasonHistory(jData, i);
		}
	}
}
