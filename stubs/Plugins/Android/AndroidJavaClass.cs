// Stand-in for Unity's AndroidJavaClass, standing for the app's Java side: the class
// com.unity3d.player.UnityPlayer, whose static field currentActivity is the game's activity.
using System;

namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			if (m_szClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject(ACTIVITY_CLASS);
			throw new InvalidOperationException(string.Format("AndroidJavaClass {0}: no static field {1}", m_szClassName, fieldName));
		}
	}
}
