/*
 * Reads the single HomeWorldRankingInfo object through SetData, with
 * eILSMSGHomeWorldRankingInfo.Num and no index.
 */
using LitJson;

public class CHomeWorldRankingInfo : CMessageBase {
	private string szIndex = "HomeWorldRankingInfo";

	public CHomeWorldRankingInfo(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGHomeWorldRankingInfo.Num);
	}
}
