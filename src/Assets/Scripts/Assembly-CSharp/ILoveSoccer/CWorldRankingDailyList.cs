/*
 * Builds one CWorldRankingDaily for each element of the WorldRankingDailyList array, in order,
 * each by its index; nCount is the array length, and zero gives an empty array.
 */
using LitJson;

public class CWorldRankingDailyList {

	public CWorldRankingDaily[] cWorldRankingDaily;
	public int nCount;

	private string szIndex = "WorldRankingDailyList";

	public CWorldRankingDailyList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cWorldRankingDaily = new CWorldRankingDaily[nCount];
		for (int i = 0; i < nCount; i++) {
			cWorldRankingDaily[i] = new CWorldRankingDaily(jData, i);
		}
	}
}
