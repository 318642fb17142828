/*
 * Passes the WorldRankingDailyList key, eILSMSGWorldRankingDaily.Num and the element index given
 * by the caller to SetData.
 */
using LitJson;

public class CWorldRankingDaily : CMessageBase {
	private string szIndex = "WorldRankingDailyList";

	public CWorldRankingDaily(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGWorldRankingDaily.Num, nArrayIndex);
	}
}
