/*
 * Passes the WorldRankingRankerList key, eILSMSGWorldRankingRanker.Num and the element index given
 * by the caller to SetData.
 */
using LitJson;

public class CWorldRankingRanker : CMessageBase {
	private string szIndex = "WorldRankingRankerList";

	public CWorldRankingRanker(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGWorldRankingRanker.Num, nArrayIndex);
	}
}
