/*
 * Reads the single MatchExp object through SetData, with eILSMSGMatchExp.Num and no index.
 */
using LitJson;

public class CMatchExp : CMessageBase {
	private string szIndex = "MatchExp";

	public CMatchExp(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGMatchExp.Num);
	}
}
