/*
 * Passes the CollectionPlayerList key, eILSMSGCollectionPlayer.Num and the element index given by
 * the caller to SetData.
 */
using LitJson;

public class CCollectionPlayer : CMessageBase {
	private string szIndex = "CollectionPlayerList";

	public CCollectionPlayer(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGCollectionPlayer.Num, nArrayIndex);
	}
}
