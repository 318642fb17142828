/*
 * Builds one CTournamentInfo for each element of the TournamentInfoList array, in order, each by
 * its index; nCount is the array length.
 */
using LitJson;

public class CTournamentInfoList {

	public CTournamentInfo[] cTournamentInfo;
	public int nCount;

	private string szIndex = "TournamentInfoList";

	public CTournamentInfoList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cTournamentInfo = new CTournamentInfo[nCount];
		for (int i = 0; i < nCount; i++) {
			cTournamentInfo[i] = new CTournamentInfo(jData, i);
		}
	}
}
