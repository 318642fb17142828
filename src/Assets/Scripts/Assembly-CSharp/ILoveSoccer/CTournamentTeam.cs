/*
 * Passes the TournamentTeamList key, eILSMSGTournamentTeam.Num and an element index to SetData.
 */
using LitJson;

public class CTournamentTeam : CMessageBase {
	private string szIndex = "TournamentTeamList";

	public CTournamentTeam(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGTournamentTeam.Num, nArrayIndex);
	}
}
