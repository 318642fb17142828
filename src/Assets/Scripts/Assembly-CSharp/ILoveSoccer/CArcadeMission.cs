/*
 * Passes the ArcadeMissionList key, eILSMSGArcadeMission.Num and an element index to SetData.
 */
using LitJson;

public class CArcadeMission : CMessageBase {
	private string szIndex = "ArcadeMissionList";

	public CArcadeMission(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGArcadeMission.Num, nArrayIndex);
	}
}
