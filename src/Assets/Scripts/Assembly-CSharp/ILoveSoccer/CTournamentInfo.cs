/*
 * Passes the TournamentInfoList key, eILSMSGTournamentInfo.Num and an element index to SetData.
 */
using LitJson;

public class CTournamentInfo : CMessageBase {
	private string szIndex = "TournamentInfoList";

	public CTournamentInfo(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGTournamentInfo.Num, nArrayIndex);
	}
}
