/*
 * Builds one CArcade for each element of the ArcadeList array; nCount is the array length.
 */
using LitJson;

public class CArcadeList {

	public CArcade[] cArcade;
	public int nCount;

	private string szIndex = "ArcadeList";

	public CArcadeList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cArcade = new CArcade[nCount];
		for (int i = 0; i < nCount; i++) {
			cArcade[i] = new CArcade(jData, i);
		}
	}
}
