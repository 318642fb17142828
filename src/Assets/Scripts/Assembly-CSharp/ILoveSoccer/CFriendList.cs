/*
 * Builds one CFriend for each element of the FriendList array; nCount is the array length.
 */
using LitJson;

public class CFriendList {

	public CFriend[] cFriend;
	public int nCount;

	private string szIndex = "FriendList";

	public CFriendList(JsonData jData) {

		nCount = jData[szIndex].Count;
		cFriend = new CFriend[nCount];
		for (int i = 0; i < nCount; i++) {
			cFriend[i] = new CFriend(jData, i);
		}
	}
}
