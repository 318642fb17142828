using System.Collections.Generic;

// the character code ranges allowed in names (filled by ILSDataManager: alphanumerics, Hangul, Hanja)
public static class FenmevanString
{
	static List<int> m_listMin = new List<int>();
	static List<int> m_listMax = new List<int>();

	public static void AddValidateDataRange(int iMin, int iMax)
	{
		for (int i = 0; i < m_listMin.Count; i++)
		{
			if (m_listMin[i] == iMin && m_listMax[i] == iMax)
			{
				return;
			}
		}
		m_listMin.Add(iMin);
		m_listMax.Add(iMax);
	}

	// every character within one of the ranges (no range given: all are allowed)
	public static bool IsValidate(string szText)
	{
		if (m_listMin.Count == 0)
		{
			return true;
		}

		for (int i = 0; i < szText.Length; i++)
		{
			int iCode = szText[i];
			bool bValid = false;
			for (int r = 0; r < m_listMin.Count; r++)
			{
				if (iCode >= m_listMin[r] && iCode <= m_listMax[r])
				{
					bValid = true;
					break;
				}
			}
			if (!bValid)
			{
				return false;
			}
		}
		return true;
	}
}
