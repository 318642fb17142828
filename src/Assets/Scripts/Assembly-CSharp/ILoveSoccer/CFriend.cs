/*
 * Passes the FriendList key, eILSMSGFriend.Num and an element index to SetData.
 */
using LitJson;

public class CFriend : CMessageBase {
	private string szIndex = "FriendList";

	public CFriend(JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, (int)eILSMSGFriend.Num, nArrayIndex);
	}
}
