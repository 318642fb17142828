/*
 * Builds one CWorldRankingRanker for each element of the WorldRankingRankerList array, in order,
 * each by its index; nCount is the array length, and zero gives an empty array.
 */
using LitJson;

public class CWorldRankingRankerList {

	public CWorldRankingRanker[] cWorldRankingRanker;
	public int nCount;

	private string szIndex = "WorldRankingRankerList";

	public CWorldRankingRankerList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cWorldRankingRanker = new CWorldRankingRanker[nCount];
		for (int i = 0; i < nCount; i++) {
			cWorldRankingRanker[i] = new CWorldRankingRanker(jData, i);
		}
	}
}
