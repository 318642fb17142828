/*
 * Builds one CTournamentDividendTeam for each element of the TournamentDividendTeamList array, in
 * array order, each from its own index; nCount holds the array length, and zero gives an empty
 * array.
 */
using LitJson;

public class CTournamentDividendTeamList {

	public CTournamentDividendTeam[] cTournamentDividendTeam;
	public int nCount;

	private string szIndex = "TournamentDividendTeamList";

	public CTournamentDividendTeamList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cTournamentDividendTeam = new CTournamentDividendTeam[nCount];
		for (int i = 0; i < nCount; i++) {
			cTournamentDividendTeam[i] = new CTournamentDividendTeam(jData, i);
		}
	}
}
