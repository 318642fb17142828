using System.Collections;
using UnityEngine;

// an association's emblem: a texture loaded from a web address
public class DownloadTextureEmblem : UITexture
{
	public bool bSuccessURL = false;

	public void SetTexture(string szURL)
	{
		if (!gameObject.activeInHierarchy)
		{
			return;
		}
		StopAllCoroutines();
		StartCoroutine(StartSetTexture(szURL));
	}

	public IEnumerator StartSetTexture(string szURL)
	{
		bSuccessURL = false;

		// no address after "https://": nothing to load
		int iHost = szURL.IndexOf("://");
		if (iHost < 0 || iHost + 3 >= szURL.Length)
		{
			mainTexture = null;
			yield break;
		}

		WWW www = new WWW(szURL);
		yield return www;

		if (string.IsNullOrEmpty(www.error) && www.texture != null)
		{
			mainTexture = www.texture;
			bSuccessURL = true;
		}
	}
}
