/*
 * Passes the DreamLeagueSeasonHistoryList key, eILSMSGDreamLeagueSeasonHistory.Num and the element
 * index given by the caller to SetData.
 */
using LitJson;

public class CDreamLeagueSeasonHistory : CMessageBase {
	private string szIndex = "DreamLeagueSeasonHistoryList";

	public CDreamLeagueSeasonHistory(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGDreamLeagueSeasonHistory.Num, nArrayIndex);
	}
}
