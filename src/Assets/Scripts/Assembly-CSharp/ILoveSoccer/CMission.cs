/*
 * Passes the MissionList key, eILSMSGMission.Num and an element index to SetData.
 */
using LitJson;

public class CMission : CMessageBase {
	private string szIndex = "MissionList";

	public CMission(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGMission.Num, nArrayIndex);
	}
}
