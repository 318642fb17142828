/*
 * Passes the BuffEventInfoList key, eILSMSGBuffEventInfo.Num and an element index to SetData.
 */
using LitJson;

public class CBuffEventInfo : CMessageBase {
	private string szIndex = "BuffEventInfoList";

	public CBuffEventInfo(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGBuffEventInfo.Num, nArrayIndex);
	}
}
