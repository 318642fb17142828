using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

// reader of one data table (Resources/Table/<name>.csv): comma separated, UTF-8,
// a field in double quotes may hold commas, line breaks and "" for a quote
public class ILSCSV
{
	private bool m_bHeader;							// the first line names the columns: skipped
	private string m_szText = null;
	private int m_iPos = 0;
	private List<string> m_listField = new List<string>();

	public ILSCSV(bool bHeader)
	{
		m_bHeader = bHeader;
	}

	// bResource: the table shipped with the game (Resources/Table beside the program), else one in the data folder
	public bool Open(string szName, bool bResource)
	{
		string szFolder = bResource ? Path.Combine(System.AppContext.BaseDirectory, "Resources", "Table") : Application.persistentDataPath;
		string szPath = Path.Combine(szFolder, szName + ".csv");
		if (!File.Exists(szPath))
		{
			return false;
		}

		m_szText = File.ReadAllText(szPath, Encoding.UTF8);
		m_iPos = 0;
		m_listField.Clear();

		if (m_bHeader)
		{
			ReadLine();
			m_listField.Clear();
		}
		return true;
	}

	// the next record into the fields; false at the end of the table (blank lines are skipped)
	public bool ReadLine()
	{
		m_listField.Clear();
		if (m_szText == null)
		{
			return false;
		}

		while (m_iPos < m_szText.Length)
		{
			if (ParseRecord())
			{
				return true;
			}
		}
		return false;
	}

	// true if the record had any content
	private bool ParseRecord()
	{
		StringBuilder sb = new StringBuilder();
		bool bQuoted = false;
		bool bContent = false;

		while (m_iPos < m_szText.Length)
		{
			char c = m_szText[m_iPos++];

			if (bQuoted)
			{
				if (c == '"')
				{
					if (m_iPos < m_szText.Length && m_szText[m_iPos] == '"')
					{
						sb.Append('"');
						m_iPos++;
					}
					else
					{
						bQuoted = false;
					}
				}
				else
				{
					sb.Append(c);
				}
			}
			else if (c == '"')
			{
				bQuoted = true;
				bContent = true;
			}
			else if (c == ',')
			{
				m_listField.Add(sb.ToString());
				sb.Length = 0;
				bContent = true;
			}
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && m_iPos < m_szText.Length && m_szText[m_iPos] == '\n')
				{
					m_iPos++;
				}
				break;
			}
			else
			{
				sb.Append(c);
				bContent = true;
			}
		}

		if (!bContent)
		{
			m_listField.Clear();
			return false;
		}

		m_listField.Add(sb.ToString());
		return true;
	}

	public string GetField(int iIndex)
	{
		if (iIndex < 0 || iIndex >= m_listField.Count)
		{
			return string.Empty;
		}
		return m_listField[iIndex];
	}

	public int GetFieldToInt(int iIndex)
	{
		string szField = GetField(iIndex).Trim();
		int iValue;
		if (int.TryParse(szField, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
		{
			return iValue;
		}
		return (int)GetFieldToFloat(iIndex);
	}

	public float GetFieldToFloat(int iIndex)
	{
		float fValue;
		if (float.TryParse(GetField(iIndex).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
		{
			return fValue;
		}
		return 0f;
	}

	public void Close()
	{
		m_szText = null;
		m_iPos = 0;
		m_listField.Clear();
	}
}
