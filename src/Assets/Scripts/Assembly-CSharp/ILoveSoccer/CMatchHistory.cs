/*
 * Passes the MatchHistoryList key, eILSMSGMatchHistory.Num and an element index to SetData.
 */
using LitJson;

public class CMatchHistory : CMessageBase {
	private string szIndex = "MatchHistoryList";

	public CMatchHistory(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGMatchHistory.Num, nArrayIndex);
	}
}
