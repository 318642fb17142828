using UnityEngine;
using System.Collections.Generic;

public class ILSAppsFlyerManager : ILSSingleton<ILSAppsFlyerManager>
{
	void Start()
	{
		// 앱 Appsflyer에서 얻은 개발자 키 입력

		AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
	
		AppsFlyer.setIsDebug(true);
	
		// Bundle ID 혹은 Application ID 입력
	
		AppsFlyer.setAppID("YOUR_APP_ID");

		// AppsFlyer SDK 초기화 실행
	
		AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
	}

	public void EventRegister(string eventName, Dictionary<string, string> eventValues)
	{
		AppsFlyer.trackRichEvent(eventName, eventValues);
	}
}
