// Stand-in for the ad network's rewarded video: an ad is shown and watched to its end.
using System;
using UnityEngine;

namespace AdNetwork
{
	public static class AdVideo
	{
		static int s_iShown;

		public static void Show(Action<bool> onClosed)
		{
			s_iShown++;
			Debug.Log(string.Format("AdVideo shown ({0})", s_iShown));
			onClosed(true);
		}
	}
}
