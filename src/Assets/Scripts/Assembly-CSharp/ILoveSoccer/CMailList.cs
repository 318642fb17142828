/*
 * Builds one CMail for each element of the MailList array; nCount is the array length.
 */
using LitJson;

public class CMailList {

	public CMail[] cMail;
	public int nCount;

	private string szIndex = "MailList";

	public CMailList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cMail = new CMail[nCount];
		for (int i = 0; i < nCount; i++) {
			cMail[i] = new CMail(jData, i);
		}
	}
}
