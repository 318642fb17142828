/*
 * Reads the single PlayCoin object through SetData, with eILSMSGPlayCoin.Num and no index.
 */
using LitJson;

public class CPlayCoin : CMessageBase {
	private string szIndex = "PlayCoin";

	public CPlayCoin(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGPlayCoin.Num);
	}
}
