/*
 * Reads the single WorldRankingInfo object through SetData, with eILSMSGWorldRankingInfo.Num and
 * no index.
 */
using LitJson;

public class CWorldRankingInfo : CMessageBase {
	private string szIndex = "WorldRankingInfo";

	public CWorldRankingInfo(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGWorldRankingInfo.Num);
	}
}
