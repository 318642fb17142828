/*
 * Passes the ChallengeAreaInfoList key, eILSMSGChallengeAreaInfo.Num and the element index given
 * by the caller to SetData.
 */
using LitJson;

public class CChallengeAreaInfo : CMessageBase {
	private string szIndex = "ChallengeAreaInfoList";

	public CChallengeAreaInfo(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGChallengeAreaInfo.Num, nArrayIndex);
	}
}
