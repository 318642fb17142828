/*
 * Reads event data from a JSON reply: CEvent takes seven fields from the Event key, and the ranker
 * list builds one seven-field CEventRanker per EventRankerList entry.
 */
using UnityEngine;

public class CEvent : CMessageBase {
	string	szIndex = "Event";
	public CEvent()
	{
		param = new string[7];
	}
	public CEvent(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 7);
	}
	public CEvent(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 7, nArrayIndex);
	}
}
public class CEventRanker : CMessageBase {
	string	szIndex = "EventRankerList";
	public CEventRanker()
	{
		param = new string[7];
	}
	public CEventRanker(LitJson.JsonData jData)
	{
		SetData(jData, szIndex, 7);
	}
	public CEventRanker(LitJson.JsonData jData, int nArrayIndex) {
		SetData(jData, szIndex, 7, nArrayIndex);
	}
}
public class CEventRankerList {
	string	szIndex = "EventRankerList";
	public CEventRanker[] cEventRanker;
	public int	nCount;
	public CEventRankerList() {}
	public CEventRankerList(LitJson.JsonData jData)
	{
		// The count and the elements share the EventRankerList key, so the loop never asks for an
		// index past the array.
		nCount = jData[szIndex].Count;
		cEventRanker = new CEventRanker[nCount];
		for (int i=0; i<nCount; i++)
		{
			CEventRanker	cInfo = new CEventRanker(jData, i);
			cEventRanker[i] = cInfo;
		}
	}
}
