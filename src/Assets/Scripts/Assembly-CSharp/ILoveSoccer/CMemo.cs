/*
 * Passes the MemoList key, eILSMSGMemo.Num and an element index to SetData.
 */
using LitJson;

public class CMemo : CMessageBase {
	private string szIndex = "MemoList";

	public CMemo(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGMemo.Num, nArrayIndex);
	}
}
