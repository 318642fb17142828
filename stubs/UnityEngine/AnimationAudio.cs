// Stands in for Unity's animation and audio components: they keep their values and play nothing
// (a source counts as playing for its clip's length, or until stopped when it loops).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;
		HashSet<string> m_setTrigger = new HashSet<string>();

		public void SetTrigger(string name)
		{
			m_setTrigger.Add(name);
		}
	}

	// clips are named by the caller; the one last played is kept
	public class Animation : Behaviour
	{
		string m_szPlaying;

		public bool isPlaying { get { return m_szPlaying != null; } }

		public bool IsPlaying(string name)
		{
			return m_szPlaying == name;
		}

		public bool Play()
		{
			return Play("");
		}

		public bool Play(string animation)
		{
			m_szPlaying = animation;
			return true;
		}
	}

	public class AudioClip : Object
	{
		float m_fLength;

		public float length { get { return m_fLength; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.m_fLength = (float)lengthSamples / frequency;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool m_bPlaying;
		float m_fStartTime;

		public bool isPlaying
		{
			get
			{
				if (!m_bPlaying || clip == null)
					return false;
				return loop || Time.time - m_fStartTime < clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f);
			}
		}

		public void Play()
		{
			m_bPlaying = true;
			m_fStartTime = Time.time;
		}

		public void Stop()
		{
			m_bPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public class AudioListener : Behaviour
	{
	}
}
