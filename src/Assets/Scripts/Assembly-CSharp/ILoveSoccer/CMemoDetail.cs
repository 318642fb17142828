/*
 * Reads the single MemoDetail object through SetData, with eILSMSGMemoDetail.Num and no index.
 */
using LitJson;

public class CMemoDetail : CMessageBase {
	private string szIndex = "MemoDetail";

	public CMemoDetail(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGMemoDetail.Num);
	}
}
