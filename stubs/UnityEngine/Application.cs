// Stands in for Unity's Application, Handheld and PlayerPrefs. The app's data folder is the setting
// ILS_DATA_PATH (default ~/.ilovesoccer); PlayerPrefs are kept in a file there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
	}

	public static class Application
	{
		internal static bool s_bQuitRequested;

		/// <summary>
		/// Always Android, whatever machine runs it. Unity reports the platform the player is
		/// actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string persistentDataPath
		{
			get
			{
				string szPath = Environment.GetEnvironmentVariable("ILS_DATA_PATH");
				if (string.IsNullOrEmpty(szPath))
					szPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ilovesoccer");
				Directory.CreateDirectory(szPath);
				return szPath;
			}
		}

		// the player stops at the end of the frame (see PlayerLoop.hasQuit)
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			s_bQuitRequested = true;
		}

		/// <summary>
		/// Only writes the address to the log. Unity hands it to the system to open in a browser or
		/// another app.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}

		// the build holds no other scene: the scene is built in code
		public static void LoadLevelAdditive(int index)
		{
			Debug.LogError("Level '" + index + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}
	}

	public static class Handheld
	{
		// no motor to run
		public static void Vibrate()
		{
		}
	}

	// kept as lines "key<TAB>type<TAB>value" (i int, f float, s string with \t \n \\ escaped)
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_dic;
		static string s_szLoadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Prefs
		{
			get
			{
				string szFile = FilePath;
				if (s_dic != null && s_szLoadedFrom == szFile)
					return s_dic;
				s_dic = new Dictionary<string, object>();
				s_szLoadedFrom = szFile;
				if (!File.Exists(szFile))
					return s_dic;
				foreach (string szLine in File.ReadAllLines(szFile, Encoding.UTF8))
				{
					string[] arr = szLine.Split('\t');
					if (arr.Length != 3)
						continue;
					string szKey = Unescape(arr[0]);
					if (arr[1] == "i")
						s_dic[szKey] = int.Parse(arr[2], CultureInfo.InvariantCulture);
					else if (arr[1] == "f")
						s_dic[szKey] = float.Parse(arr[2], CultureInfo.InvariantCulture);
					else
						s_dic[szKey] = Unescape(arr[2]);
				}
				return s_dic;
			}
		}

		static string Escape(string sz)
		{
			return sz.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string sz)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < sz.Length; i++)
			{
				char c = sz[i];
				if (c == '\\' && i + 1 < sz.Length)
				{
					c = sz[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Prefs)
			{
				string szType = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string szValue = kv.Value is string ? Escape((string)kv.Value) : ((IFormattable)kv.Value).ToString(null, CultureInfo.InvariantCulture);
				sb.Append(Escape(kv.Key)).Append('\t').Append(szType).Append('\t').Append(szValue).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			// Every change rewrites the whole file at once. Unity keeps changes in memory and
			// writes them to disk on PlayerPrefs.Save or when the application quits.
			Save();
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			object o;
			return Prefs.TryGetValue(key, out o) && o is int ? (int)o : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object o;
			return Prefs.TryGetValue(key, out o) && o is float ? (float)o : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object o;
			return Prefs.TryGetValue(key, out o) && o is string ? (string)o : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Prefs.Remove(key))
				Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}
	}
}
