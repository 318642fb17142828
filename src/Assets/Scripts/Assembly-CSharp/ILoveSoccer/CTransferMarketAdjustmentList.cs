/*
 * Builds one CTransferMarketAdjustment for each element of the TransferMarketAdjustmentList array,
 * in array order, each from its own index; nCount holds the array length, and an empty array gives
 * a zero-length result.
 */
using LitJson;

public class CTransferMarketAdjustmentList {

	public CTransferMarketAdjustment[] cTransferMarketAdjustment;
	public int nCount;

	private string szIndex = "TransferMarketAdjustmentList";

	public CTransferMarketAdjustmentList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cTransferMarketAdjustment = new CTransferMarketAdjustment[nCount];
		for (int i = 0; i < nCount; i++) {
			cTransferMarketAdjustment[i] = new CTransferMarketAdjustment(jData, i);
		}
	}
}
