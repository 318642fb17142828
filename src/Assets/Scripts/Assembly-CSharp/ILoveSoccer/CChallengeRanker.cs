/*
 * Passes the ChallengeRankerList key, eILSMSGChallengeRanker.Num and an element index to SetData.
 */
using LitJson;

public class CChallengeRanker : CMessageBase {
	private string szIndex = "ChallengeRankerList";

	public CChallengeRanker(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGChallengeRanker.Num, nArrayIndex);
	}
}
