/*
 * Builds one CCollectionPlayer for each element of the CollectionPlayerList array, in order, each
 * by its index; nCount is the array length, and zero gives an empty array.
 */
using LitJson;

public class CCollectionPlayerList {

	public CCollectionPlayer[] cCollectionPlayer;
	public int nCount;

	private string szIndex = "CollectionPlayerList";

	public CCollectionPlayerList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cCollectionPlayer = new CCollectionPlayer[nCount];
		for (int i = 0; i < nCount; i++) {
			cCollectionPlayer[i] = new CCollectionPlayer(jData, i);
		}
	}
}
