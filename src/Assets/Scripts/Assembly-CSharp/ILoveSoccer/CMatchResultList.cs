/*
 * Builds one CMatchResult for each element of the MatchResultList array, each by its index; nCount
 * is the array length.
 */
using LitJson;

public class CMatchResultList {

	public CMatchResult[] cMatchResult;
	public int nCount;

	private string szIndex = "MatchResultList";

	public CMatchResultList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cMatchResult = new CMatchResult[nCount];
		for (int i = 0; i < nCount; i++) {
			cMatchResult[i] = new CMatchResult(jData, i);
		}
	}
}
