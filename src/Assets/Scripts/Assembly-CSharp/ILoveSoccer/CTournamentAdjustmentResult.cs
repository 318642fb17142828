/*
 * Reads the single TournamentAdjustmentResult object through SetData, with
 * eILSMSGTournamentAdjustmentResult.Num and no index.
 */
using LitJson;

public class CTournamentAdjustmentResult : CMessageBase {
	private string szIndex = "TournamentAdjustmentResult";

	public CTournamentAdjustmentResult(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGTournamentAdjustmentResult.Num);
	}
}
