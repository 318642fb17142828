/*
 * Builds one CATeamRanker for each element of the ATeamRankerList array, each by its index; nCount
 * is the array length.
 */
using LitJson;

public class CATeamRankerList {

	public CATeamRanker[] cATeamRanker;
	public int nCount;

	private string szIndex = "ATeamRankerList";

	public CATeamRankerList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cATeamRanker = new CATeamRanker[nCount];
		for (int i = 0; i < nCount; i++) {
			cATeamRanker[i] = new CATeamRanker(jData, i);
		}
	}
}
