/*
 * Builds one CMission for each element of the MissionList array; nCount is the array length.
 */
using LitJson;

public class CMissionList {

	public CMission[] cMission;
	public int nCount;

	private string szIndex = "MissionList";

	public CMissionList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cMission = new CMission[nCount];
		for (int i = 0; i < nCount; i++) {
			cMission[i] = new CMission(jData, i);
		}
	}
}
