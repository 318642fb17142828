/*
 * Turns the ChatList array of a JSON reply into CChat objects of twelve fields, one per entry,
 * counted and filled by the list class.
 */
using UnityEngine;

public class CChat : CMessageBase {
	string	szIndex = "ChatList";
	public CChat()
	{
		param = new string[12];
	}
	public CChat(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 12);
	}
	public CChat(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 12, nArrayIndex);
	}
}
public class CChatList {
	string	szIndex = "ChatList";
	public CChat[] cChat;
	public int	nCount;
	public CChatList() {}
	public CChatList(LitJson.JsonData jData)
	{
		nCount = jData[szIndex].Count;
		cChat = new CChat[nCount];
		for (int i=0; i<nCount; i++)
		{
			CChat	cInfo = new CChat(jData, i);
			cChat[i] = cInfo;
		}
	}
}
