/*
 * Builds one CCollection for each element of the CollectionList array; nCount is the array length,
 * and zero gives an empty array.
 */
using LitJson;

public class CCollectionList {

	public CCollection[] cCollection;
	public int nCount;

	private string szIndex = "CollectionList";

	public CCollectionList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cCollection = new CCollection[nCount];
		for (int i = 0; i < nCount; i++) {
			cCollection[i] = new CCollection(jData, i);
		}
	}
}
