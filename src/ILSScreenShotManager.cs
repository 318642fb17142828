/*
 * When F6 is pressed, renders a detail player card for each player whose ID is from 50000 to 59999
 * and saves an image of it named by that ID. The key handler starts a coroutine that walks the
 * data manager's player map. For each player it fills a CPlayer's parameter slots and hands it to
 * the shared card, then waits for a capture coroutine. That coroutine renders the camera into its
 * target texture, reads the pixels back and writes PNG or JPG depending on setFormat.
 */
using UnityEngine;
using System.Collections;

using System.IO;

public class ILSScreenShotManager : ILSSingleton<ILSScreenShotManager>
{
    public enum eFormat
    {
        PNG,
        JPG,
    }
	public Camera renderCam;
    public ILSCtrlCard playerCard;
    public eFormat setFormat;

	void Awake()
	{
		// Falls back to a Camera on this object; capture reads that camera's targetTexture, so it
		// must have one.
		if (renderCam == null)
			renderCam = gameObject.GetComponent<Camera> ();
	}

	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.F6)) 
		{		
			StartCoroutine ("PLayerCardScreenShot");
			print ("ScreenShot!!");
		}
	}

    IEnumerator PLayerCardScreenShot()
    {
		// sDataPlayer 데이터를 활용하여 선수카드 구조체 생성
		var enm = ILSSingleton<ILSDataManager>.inst.m_mapPlayer.GetEnumerator();
		while(enm.MoveNext())
		{
			sDataPlayer data;
			var ret = ILSSingleton<ILSDataManager>.inst.m_mapPlayer.TryGetValue(enm.Current.Key, out data);

			if (ret)
			{
				// Only IDs 50000 to 59999 pass; for example 51234 is captured and 60001 is
				// skipped.
				if (data.iID >= 60000 || data.iID < 50000)
					continue;

				var a_sPlayerCard = new CPlayer();
				a_sPlayerCard.param[0] = string.Format(@"{0}", data.iID);
				// The name lookup uses the ID modulo 10000, so 51234 looks up 1234.
				a_sPlayerCard.param[7] = ILSSingleton<ILSDataManager>.inst.GetString("player", eDataString.ENG, data.iID % 10000);
				a_sPlayerCard.param[3] = string.Format(@"{0}", data.iID);
				a_sPlayerCard.param[4] = string.Format (@"{0}", data.iType);
				a_sPlayerCard.param[10] = string.Format (@"{0}", 1);
				a_sPlayerCard.param[38] = string.Format(@"{0}", data.iPosition);
				// Integer division gives the leading digit, here 5 for 51234.
				a_sPlayerCard.param[5] = string.Format(@"{0}", data.iID / 10000);

				playerCard.SetPlayerData(eDisplayCardType.Detail, a_sPlayerCard);

				// Relative path under a ScreenShot folder; the capture coroutine appends the
				// extension.
				string fullpath = string.Format("ScreenShot\\{0}", data.iID);

				// Each capture finishes before the next player is set on the shared card.
				yield return StartCoroutine (_ScreenShot (renderCam, fullpath));
			}
		}
    }

  

    IEnumerator _ScreenShot(Camera renderCam, string fileName)
    {
		Camera virtuCamera = renderCam;

        yield return new WaitForEndOfFrame();

		var aspect = virtuCamera.aspect;	

		// Height over width of the target texture, for example 1024 / 512 = 2, which then replaces
		// the camera's aspect.
		var fRatio = (float)virtuCamera.targetTexture.height / (float)virtuCamera.targetTexture.width;

		// 이미지 왜곡
		virtuCamera.aspect = fRatio;


		virtuCamera.Render();

        // ReadPixels copies from the active render texture, so it is set first and cleared after
        // reading.
        RenderTexture.active = virtuCamera.targetTexture;

		int sqr1 = virtuCamera.targetTexture.width;
		int sqr2 = virtuCamera.targetTexture.height;

		Texture2D virtualPhoto = new Texture2D(sqr1, sqr2, TextureFormat.ARGB32, false);
        virtualPhoto.ReadPixels(new Rect(0, 0, sqr1, sqr2), 0, 0);

        RenderTexture.active = null;

        if (setFormat == eFormat.PNG)
        {
            byte[] bytes = virtualPhoto.EncodeToPNG();
            File.WriteAllBytes(string.Format("{0}.png", fileName), bytes);
        }
        else
        {
            byte[] bytes = virtualPhoto.EncodeToJPG();
            File.WriteAllBytes(string.Format("{0}.jpg", fileName), bytes);
        }

        Destroy(virtualPhoto);
    }
}
