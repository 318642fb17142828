/*
 * Passes the MailList key, eILSMSGMail.Num and an element index to SetData.
 */
using LitJson;

public class CMail : CMessageBase {
	private string szIndex = "MailList";

	public CMail(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGMail.Num, nArrayIndex);
	}
}
