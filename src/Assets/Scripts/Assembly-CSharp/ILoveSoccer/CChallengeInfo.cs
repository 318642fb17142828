/*
 * Reads the single ChallengeInfo object through SetData, with eILSMSGChallengeInfo.Num and no
 * index.
 */
using LitJson;

public class CChallengeInfo : CMessageBase {
	private string szIndex = "ChallengeInfo";

	public CChallengeInfo(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGChallengeInfo.Num);
	}
}
