/*
 * Builds one CBuffEventInfo for each element of the BuffEventInfoList array, each by its index;
 * nCount is the array length.
 */
using LitJson;

public class CBuffEventInfoList {

	public CBuffEventInfo[] cBuffEventInfo;
	public int nCount;

	private string szIndex = "BuffEventInfoList";

	public CBuffEventInfoList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cBuffEventInfo = new CBuffEventInfo[nCount];
		for (int i = 0; i < nCount; i++) {
			cBuffEventInfo[i] = new CBuffEventInfo(jData, i);
		}
	}
}
