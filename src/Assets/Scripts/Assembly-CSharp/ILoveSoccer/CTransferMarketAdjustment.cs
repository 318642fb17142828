/*
 * Passes the TransferMarketAdjustmentList key, eILSMSGTransferMarketAdjustment.Num and the element
 * index given by the caller to SetData.
 */
using LitJson;

public class CTransferMarketAdjustment : CMessageBase {
	private string szIndex = "TransferMarketAdjustmentList";

	public CTransferMarketAdjustment(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGTransferMarketAdjustment.Num, nArrayIndex);
	}
}
