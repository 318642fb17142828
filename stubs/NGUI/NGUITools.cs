// Stands in for NGUI's NGUITools (children from prefabs, destruction, UI sounds) and BetterList.
using UnityEngine;

public static class NGUITools
{
	static AudioListener s_listener;
	static float s_fSoundVolume = 1f;

	public static float soundVolume
	{
		get { return s_fSoundVolume; }
		set { s_fSoundVolume = value; }
	}

	// the listener whose object plays the UI sounds
	public static void SetListener(AudioListener listener)
	{
		s_listener = listener;
	}

	// plays the clip once on the listener's object, scaled by soundVolume
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		volume *= s_fSoundVolume;
		if (clip == null || volume <= 0.01f)
			return null;
		// none named: the UI camera hears, as NGUI gives the main camera a listener
		if (s_listener == null || !s_listener.enabled || !s_listener.gameObject.activeInHierarchy)
		{
			Camera cam = UICamera.currentCamera;
			if (cam == null)
				return null;
			s_listener = cam.GetComponent<AudioListener>();
			if (s_listener == null)
				s_listener = cam.gameObject.AddComponent<AudioListener>();
		}
		AudioSource source = s_listener.GetComponent<AudioSource>();
		if (source == null)
			source = s_listener.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}

	// a copy of the prefab under the parent, placed at the parent's origin
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
		}
		return go;
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null)
			Object.DestroyImmediate(obj);
	}
}

// NGUI's list: a growing buffer and its used size
public class BetterList<T>
{
	public T[] buffer;
	public int size = 0;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (buffer == null || size == buffer.Length)
		{
			T[] newList = new T[buffer == null ? 32 : buffer.Length << 1];
			if (buffer != null)
				System.Array.Copy(buffer, newList, size);
			buffer = newList;
		}
		buffer[size++] = item;
	}

	public bool Remove(T item)
	{
		for (int i = 0; i < size; i++)
		{
			if (Equals(buffer[i], item))
			{
				size--;
				System.Array.Copy(buffer, i + 1, buffer, i, size - i);
				buffer[size] = default(T);
				return true;
			}
		}
		return false;
	}
}
