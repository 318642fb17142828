// Stands in for Unity's Time (simulated frames), Input (keys the host presses), KeyCode and Debug
// (logs go to the console).
using System;

namespace UnityEngine
{
	public static class Time
	{
		static float s_fTime, s_fDeltaTime, s_fRealtime;
		static int s_iFrameCount;

		public static float time { get { return s_fTime; } }
		public static float deltaTime { get { return s_fDeltaTime; } }
		/// <summary>
		/// This advances by the fixed frame time, not by wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_fRealtime; } }
		public static float fixedDeltaTime { get { return PlayerLoop.FRAME_TIME; } }
		public static int frameCount { get { return s_iFrameCount; } }

		internal static void Advance(float fDelta)
		{
			s_iFrameCount++;
			s_fRealtime += fDelta;
			s_fDeltaTime = fDelta;
			s_fTime += fDelta;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		F1 = 282,
		F2 = 283,
		F3 = 284,
		F4 = 285,
		F5 = 286,
		F6 = 287,
		F9 = 290,
		F10 = 291,
		F11 = 292,
		F12 = 293,
		Mouse0 = 323,
		Mouse1 = 324,
	}

	public static class Input
	{
		static KeyCode s_keyQueued = KeyCode.None;
		static KeyCode s_keyDown = KeyCode.None;
		static KeyCode s_keyUp = KeyCode.None;
		static Vector3 s_vMousePosition;

		// the host presses a key: down during the next frame, up during the one after
		public static void PressKey(KeyCode key)
		{
			s_keyQueued = key;
		}

		internal static void BeginFrame()
		{
			s_keyUp = s_keyDown;
			s_keyDown = s_keyQueued;
			s_keyQueued = KeyCode.None;
		}

		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && s_keyDown == key; }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && s_keyUp == key; }
		/// <summary>
		/// GetKey is true only during the frame a key goes down, unlike Unity, where it stays true
		/// for every frame the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return key != KeyCode.None && s_keyDown == key; }

		public static Vector3 mousePosition
		{
			get { return s_vMousePosition; }
			set { s_vMousePosition = value; }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Out.WriteLine(message ?? "Null");
		}

		public static void Log(object message, Object context)
		{
			Log(message);
		}

		public static void LogWarning(object message)
		{
			Console.Out.WriteLine("Warning: " + message);
		}

		public static void LogWarning(object message, Object context)
		{
			LogWarning(message);
		}

		public static void LogError(object message)
		{
			Console.Out.WriteLine("Error: " + message);
		}

		public static void LogError(object message, Object context)
		{
			LogError(message);
		}

		public static void LogException(Exception exception)
		{
			Console.Out.WriteLine("Exception: " + exception);
		}

		// lines are drawn only in the editor's scene view: nothing to do
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f)
		{
		}
	}
}
