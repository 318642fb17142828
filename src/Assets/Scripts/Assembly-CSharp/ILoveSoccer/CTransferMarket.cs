/*
 * Passes the TransferMarketList key, eILSMSGTransferMarket.Num and an element index to SetData.
 */
using LitJson;

public class CTransferMarket : CMessageBase {
	private string szIndex = "TransferMarketList";

	public CTransferMarket(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGTransferMarket.Num, nArrayIndex);
	}
}
