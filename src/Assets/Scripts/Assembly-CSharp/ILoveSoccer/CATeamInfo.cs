/*
 * Passes the ATeamInfoList key, eILSMSGATeamInfo.Num and an element index to SetData.
 */
using LitJson;

public class CATeamInfo : CMessageBase {
	private string szIndex = "ATeamInfoList";

	public CATeamInfo(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGATeamInfo.Num, nArrayIndex);
	}
}
