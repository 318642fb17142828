/*
 * Reads the single TournamentAdjustment object through SetData, with
 * eILSMSGTournamentAdjustment.Num and no index.
 */
using LitJson;

public class CTournamentAdjustment : CMessageBase {
	private string szIndex = "TournamentAdjustment";

	public CTournamentAdjustment(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGTournamentAdjustment.Num);
	}
}
