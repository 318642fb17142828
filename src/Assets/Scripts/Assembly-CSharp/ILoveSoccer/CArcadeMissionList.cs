/*
 * Builds one CArcadeMission for each element of the ArcadeMissionList array, each by its index;
 * nCount is the array length.
 */
using LitJson;

public class CArcadeMissionList {

	public CArcadeMission[] cArcadeMission;
	public int nCount;

	private string szIndex = "ArcadeMissionList";

	public CArcadeMissionList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cArcadeMission = new CArcadeMission[nCount];
		for (int i = 0; i < nCount; i++) {
			cArcadeMission[i] = new CArcadeMission(jData, i);
		}
	}
}
