/*
 * Reads the single PlayCoinCheck object through SetData, with eILSMSGPlayCoinCheck.Num and no
 * index.
 */
using LitJson;

public class CPlayCoinCheck : CMessageBase {
	private string szIndex = "PlayCoinCheck";

	public CPlayCoinCheck(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGPlayCoinCheck.Num);
	}
}
