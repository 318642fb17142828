/*
 * Passes the WorldRankingSeasonHistoryList key, eILSMSGWorldRankingSeasonHistory.Num and the
 * element index given by the caller to SetData.
 */
using LitJson;

public class CWorldRankingSeasonHistory : CMessageBase {
	private string szIndex = "WorldRankingSeasonHistoryList";

	public CWorldRankingSeasonHistory(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGWorldRankingSeasonHistory.Num, nArrayIndex);
	}
}
