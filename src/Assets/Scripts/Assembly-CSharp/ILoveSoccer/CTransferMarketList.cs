/*
 * Builds one CTransferMarket for each element of the TransferMarketList array, in order, each by
 * its index; nCount is the array length.
 */
using LitJson;

public class CTransferMarketList {

	public CTransferMarket[] cTransferMarket;
	public int nCount;

	private string szIndex = "TransferMarketList";

	public CTransferMarketList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cTransferMarket = new CTransferMarket[nCount];
		for (int i = 0; i < nCount; i++) {
			cTransferMarket[i] = new CTransferMarket(jData, i);
		}
	}
}
