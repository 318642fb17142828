/*
 * Passes the ATeamRankerList key, eILSMSGATeamRanker.Num and an element index to SetData.
 */
using LitJson;

public class CATeamRanker : CMessageBase {
	private string szIndex = "ATeamRankerList";

	public CATeamRanker(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGATeamRanker.Num, nArrayIndex);
	}
}
