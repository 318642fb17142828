/*
 * Builds one CChallengeRanker for each element of the ChallengeRankerList array, in order, each by
 * its index; nCount is the array length.
 */
using LitJson;

public class CChallengeRankerList {

	public CChallengeRanker[] cChallengeRanker;
	public int nCount;

	private string szIndex = "ChallengeRankerList";

	public CChallengeRankerList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cChallengeRanker = new CChallengeRanker[nCount];
		for (int i = 0; i < nCount; i++) {
			cChallengeRanker[i] = new CChallengeRanker(jData, i);
		}
	}
}
