// Stand-in for the AppsFlyer SDK: keeps its settings and logs the tracked events (nothing is sent).
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyer
{
	static string s_szDevKey = string.Empty;
	static string s_szAppID = string.Empty;
	static bool s_bDebug;
	static bool s_bInit;

	public static void setAppsFlyerKey(string key)
	{
		s_szDevKey = key;
	}

	public static void setIsDebug(bool shouldEnable)
	{
		s_bDebug = shouldEnable;
	}

	public static void setAppID(string appID)
	{
		s_szAppID = appID;
	}

	/// <summary>
	/// This stub ignores callbackObject, whereas the AppsFlyer SDK sends its callbacks to the
	/// GameObject named by it.
	/// </summary>
	public static void init(string devKey, string callbackObject)
	{
		s_szDevKey = devKey;
		s_bInit = true;
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		if (!s_bInit)
			return;
		if (s_bDebug)
		{
			List<string> listValue = new List<string>();
			foreach (KeyValuePair<string, string> kv in eventValues)
				listValue.Add(kv.Key + "=" + kv.Value);
			Debug.Log(string.Format("AppsFlyer {0} [{1}] {2}", s_szAppID, eventName, string.Join(", ", listValue)));
		}
	}
}
