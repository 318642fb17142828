/*
 * Passes the CollectionList key, eILSMSGCollection.Num and an element index to SetData.
 */
using LitJson;

public class CCollection : CMessageBase {
	private string szIndex = "CollectionList";

	public CCollection(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGCollection.Num, nArrayIndex);
	}
}
