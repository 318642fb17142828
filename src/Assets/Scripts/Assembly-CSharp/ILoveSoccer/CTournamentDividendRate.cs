/*
 * Passes the TournamentDividendRateList key, eILSMSGTournamentDividendRate.Num and the element
 * index given by the caller to SetData.
 */
using LitJson;

public class CTournamentDividendRate : CMessageBase {
	private string szIndex = "TournamentDividendRateList";

	public CTournamentDividendRate(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGTournamentDividendRate.Num, nArrayIndex);
	}
}
