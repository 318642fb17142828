using System.IO;
using System.Text;
using UnityEngine;

// the game's small local files (*.inl: options, login, squads...), plain text in the data folder
public static class ILSFile
{
	static string GetPath(string szFileName)
	{
		// the data folder: ILS_DATA_PATH
		return Path.Combine(Application.persistentDataPath, szFileName);
	}

	// the file's text, null if it was never written
	public static string Read(string szFileName)
	{
		string szPath = GetPath(szFileName);
		if (!File.Exists(szPath))
		{
			return null;
		}
		return File.ReadAllText(szPath, Encoding.UTF8);
	}

	public static void Write(string szFileName, string szText)
	{
		File.WriteAllText(GetPath(szFileName), szText ?? string.Empty, new UTF8Encoding(false));
	}
}
