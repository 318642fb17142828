/*
 * Reads the single TournamentBetting object through SetData, with eILSMSGTournamentBetting.Num and
 * no index.
 */
using LitJson;

public class CTournamentBetting : CMessageBase {
	private string szIndex = "TournamentBetting";

	public CTournamentBetting(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGTournamentBetting.Num);
	}
}
