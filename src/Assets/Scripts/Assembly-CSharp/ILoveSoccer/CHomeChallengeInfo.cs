/*
 * Reads the single HomeChallengeInfo object through SetData, with eILSMSGHomeChallengeInfo.Num and
 * no index.
 */
using LitJson;

public class CHomeChallengeInfo : CMessageBase {
	private string szIndex = "HomeChallengeInfo";

	public CHomeChallengeInfo(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGHomeChallengeInfo.Num);
	}
}
