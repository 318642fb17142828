/*
 * Passes the TournamentDividendTeamList key, eILSMSGTournamentDividendTeam.Num and the element
 * index given by the caller to SetData.
 */
using LitJson;

public class CTournamentDividendTeam : CMessageBase {
	private string szIndex = "TournamentDividendTeamList";

	public CTournamentDividendTeam(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGTournamentDividendTeam.Num, nArrayIndex);
	}
}
