/*
 * Passes the TournamentMatchResultList key, eILSMSGTournamentMatchResult.Num and the element index
 * given by the caller to SetData.
 */
using LitJson;

public class CTournamentMatchResult : CMessageBase {
	private string szIndex = "TournamentMatchResultList";

	public CTournamentMatchResult(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGTournamentMatchResult.Num, nArrayIndex);
	}
}
