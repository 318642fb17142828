/*
 * Passes the ArcadeList key, eILSMSGArcade.Num and an element index to SetData.
 */
using LitJson;

public class CArcade : CMessageBase {
	private string szIndex = "ArcadeList";

	public CArcade(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGArcade.Num, nArrayIndex);
	}
}
