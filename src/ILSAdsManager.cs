using UnityEngine;
using AdNetwork;

// 광고 (보상형 동영상): 끝까지 보면 서버에 보상 요청 - 응답 AdvertisementReward 는 상점으로
public class ILSAdsManager : ILSSingleton<ILSAdsManager>
{
	public void GoAds(int iType)
	{
		// The reward is requested only when the video was watched to the end.
		AdVideo.Show((bool bFinished) => {
			if (bFinished == true)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerAdvertisementReward(iType);
			}
		});
	}
}
