/*
 * Reads the single EventMatchCool object through SetData, with eILSMSGEventMatchCool.Num and no
 * index.
 */
using LitJson;

public class CEventMatchCool : CMessageBase {
	private string szIndex = "EventMatchCool";

	public CEventMatchCool(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGEventMatchCool.Num);
	}
}
