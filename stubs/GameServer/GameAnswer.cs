// Stand-in for the game server: one answer as the client's dispatcher (ILSWebServer.Update) reads it,
// {"Message":id,"ResultNumber":n,"Param":n, <key>:[values] or [[values],...] }, every value as text.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class GameAnswer
{
	public int m_iMessage;
	public int m_iResult;
	public int m_iParam;
	List<KeyValuePair<string, object>> m_listKey = new List<KeyValuePair<string, object>>();

	public GameAnswer(int iMessage)
	{
		m_iMessage = iMessage;
	}

	// the request refused with the error (the client's eILSServerErrorMessage is the message's number plus the result)
	public void Refuse(eILSServerErrorMessage eError)
	{
		m_iResult = (int)eError - m_iMessage;
	}

	// a record of iNum fields (the eILSMSG* enum's Num), all "0" until set
	public static string[] Row(int iNum)
	{
		string[] arrRow = new string[iNum];
		for (int i = 0; i < iNum; i++)
			arrRow[i] = "0";
		return arrRow;
	}

	public void Set(string szKey, string[] arrRow)
	{
		m_listKey.Add(new KeyValuePair<string, object>(szKey, arrRow));
	}

	public void SetList(string szKey, List<string[]> listRow)
	{
		m_listKey.Add(new KeyValuePair<string, object>(szKey, listRow));
	}

	public string ToJson()
	{
		MemoryStream stream = new MemoryStream();
		using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
		{
			writer.WriteStartObject();
			writer.WriteNumber("Message", m_iMessage);
			writer.WriteNumber("ResultNumber", m_iResult);
			writer.WriteNumber("Param", m_iParam);
			foreach (KeyValuePair<string, object> pair in m_listKey)
			{
				writer.WriteStartArray(pair.Key);
				if (pair.Value is string[])
				{
					WriteRow(writer, (string[])pair.Value);
				}
				else
				{
					foreach (string[] arrRow in (List<string[]>)pair.Value)
					{
						writer.WriteStartArray();
						WriteRow(writer, arrRow);
						writer.WriteEndArray();
					}
				}
				writer.WriteEndArray();
			}
			writer.WriteEndObject();
		}
		return Encoding.UTF8.GetString(stream.ToArray());
	}

	static void WriteRow(Utf8JsonWriter writer, string[] arrRow)
	{
		foreach (string szValue in arrRow)
			writer.WriteStringValue(szValue ?? string.Empty);
	}
}
