/*
 * Builds one CChallengeAreaInfo for each element of the ChallengeAreaInfoList array, in order,
 * each by its index; nCount is the array length, and zero gives an empty array.
 */
using LitJson;

public class CChallengeAreaInfoList {

	public CChallengeAreaInfo[] cChallengeAreaInfo;
	public int nCount;

	private string szIndex = "ChallengeAreaInfoList";

	public CChallengeAreaInfoList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cChallengeAreaInfo = new CChallengeAreaInfo[nCount];
		for (int i = 0; i < nCount; i++) {
			cChallengeAreaInfo[i] = new CChallengeAreaInfo(jData, i);
		}
	}
}
