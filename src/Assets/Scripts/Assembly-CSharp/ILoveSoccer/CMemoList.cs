/*
 * Builds one CMemo for each element of the MemoList array; nCount is the array length.
 */
using LitJson;

public class CMemoList {

	public CMemo[] cMemo;
	public int nCount;

	private string szIndex = "MemoList";

	public CMemoList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cMemo = new CMemo[nCount];
		for (int i = 0; i < nCount; i++) {
			cMemo[i] = new CMemo(jData, i);
		}
	}
}
