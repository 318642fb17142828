/*
 * Builds one CMatchHistory for each element of the MatchHistoryList array, each by its index;
 * nCount is the array length.
 */
using LitJson;

public class CMatchHistoryList {

	public CMatchHistory[] cMatchHistory;
	public int nCount;

	private string szIndex = "MatchHistoryList";

	public CMatchHistoryList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cMatchHistory = new CMatchHistory[nCount];
		for (int i = 0; i < nCount; i++) {
			cMatchHistory[i] = new CMatchHistory(jData, i);
		}
	}
}
