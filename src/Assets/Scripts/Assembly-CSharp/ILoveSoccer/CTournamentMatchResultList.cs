/*
 * Builds one CTournamentMatchResult for each element of the TournamentMatchResultList array, in
 * array order, each from its own index; nCount holds the array length, and zero gives an empty
 * array.
 */
using LitJson;

public class CTournamentMatchResultList {

	public CTournamentMatchResult[] cTournamentMatchResult;
	public int nCount;

	private string szIndex = "TournamentMatchResultList";

	public CTournamentMatchResultList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cTournamentMatchResult = new CTournamentMatchResult[nCount];
		for (int i = 0; i < nCount; i++) {
			cTournamentMatchResult[i] = new CTournamentMatchResult(jData, i);
		}
	}
}
