/*
 * Passes the MatchResultList key, eILSMSGMatchResult.Num and an element index to SetData.
 */
using LitJson;

public class CMatchResult : CMessageBase {
	private string szIndex = "MatchResultList";

	public CMatchResult(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGMatchResult.Num, nArrayIndex);
	}
}
