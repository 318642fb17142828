// Stand-in for the UniClipboard plug-in: the device clipboard, kept in memory.
public class UniClipboard
{
	static string s_szText = string.Empty;

	public static string GetText()
	{
		return s_szText;
	}

	public static void SetText(string str)
	{
		s_szText = str ?? string.Empty;
	}
}
