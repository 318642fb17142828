// Stand-in for iTween's iTweenEvent: a named tween set up on a GameObject in the scene.
// The tween's moves were set in the Unity scene, which is not here: Play and Stop only mark it running.
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public string tweenName = string.Empty;
	public bool playAutomatically = true;

	bool m_bPlaying;

	// the event named szName on go; one is added when the scene gave none of that name
	public static iTweenEvent GetEvent(GameObject go, string szName)
	{
		iTweenEvent[] arEvent = go.GetComponents<iTweenEvent>();
		for (int i = 0; i < arEvent.Length; i++)
		{
			if (arEvent[i].tweenName == szName)
				return arEvent[i];
		}
		iTweenEvent evt = go.AddComponent<iTweenEvent>();
		evt.tweenName = szName;
		evt.playAutomatically = false;
		return evt;
	}

	void Start()
	{
		if (playAutomatically)
			Play();
	}

	public void Play()
	{
		m_bPlaying = true;
	}

	public void Stop()
	{
		m_bPlaying = false;
	}
}
