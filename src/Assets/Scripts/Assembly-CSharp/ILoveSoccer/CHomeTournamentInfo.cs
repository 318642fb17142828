/*
 * Passes the HomeTournamentInfoList key, eILSMSGHomeTournamentInfo.Num and the element index given
 * by the caller to SetData.
 */
using LitJson;

public class CHomeTournamentInfo : CMessageBase {
	private string szIndex = "HomeTournamentInfoList";

	public CHomeTournamentInfo(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGHomeTournamentInfo.Num, nArrayIndex);
	}
}
