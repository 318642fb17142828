/*
 * Builds one CATeamInfo for each element of the ATeamInfoList array; nCount is the array length,
 * and zero gives an empty array.
 */
using LitJson;

public class CATeamInfoList {

	public CATeamInfo[] cATeamInfo;
	public int nCount;

	private string szIndex = "ATeamInfoList";

	public CATeamInfoList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cATeamInfo = new CATeamInfo[nCount];
		for (int i = 0; i < nCount; i++) {
			cATeamInfo[i] = new CATeamInfo(jData, i);
		}
	}
}
