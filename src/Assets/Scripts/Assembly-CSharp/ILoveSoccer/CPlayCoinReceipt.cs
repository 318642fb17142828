/*
 * Reads the single PlayCoinReceipt object through SetData, with eILSMSGPlayCoinReceipt.Num and no
 * index.
 */
using LitJson;

public class CPlayCoinReceipt : CMessageBase {
	private string szIndex = "PlayCoinReceipt";

	public CPlayCoinReceipt(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGPlayCoinReceipt.Num);
	}
}
