/*
 * Builds one CTournamentDividendRate for each element of the TournamentDividendRateList array, in
 * array order, each from its own index; nCount holds the array length, and zero gives an empty
 * array.
 */
using LitJson;

public class CTournamentDividendRateList {

	public CTournamentDividendRate[] cTournamentDividendRate;
	public int nCount;

	private string szIndex = "TournamentDividendRateList";

	public CTournamentDividendRateList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cTournamentDividendRate = new CTournamentDividendRate[nCount];
		for (int i = 0; i < nCount; i++) {
			cTournamentDividendRate[i] = new CTournamentDividendRate(jData, i);
		}
	}
}
