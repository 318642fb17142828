/*
 * Builds one CTournamentTeam for each element of the TournamentTeamList array, in order, each by
 * its index; nCount is the array length.
 */
using LitJson;

public class CTournamentTeamList {

	public CTournamentTeam[] cTournamentTeam;
	public int nCount;

	private string szIndex = "TournamentTeamList";

	public CTournamentTeamList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cTournamentTeam = new CTournamentTeam[nCount];
		for (int i = 0; i < nCount; i++) {
			cTournamentTeam[i] = new CTournamentTeam(jData, i);
		}
	}
}
