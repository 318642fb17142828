using UnityEngine;

// base of the managers: the one instance of T in the scene, reached as ILSSingleton<T>.inst or T.inst
public class ILSSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_inst = null;

	public static T inst
	{
		get
		{
			// found on first use, also before its own Awake ran; found again if it was destroyed
			if (m_inst == null)
			{
				m_inst = UnityEngine.Object.FindObjectOfType<T>();
			}
			return m_inst;
		}
	}
}
