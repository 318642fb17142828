// Stand-in for LitJson's JsonData: one JSON value (object, array, string, number, bool or null)
// as the game reads the server's answers: by key, by position, Count, Keys and ToString() of a scalar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace LitJson
{
	public enum JsonType
	{
		None,
		Object,
		Array,
		String,
		Int,
		Long,
		Double,
		Boolean
	}

	public class JsonData : IDictionary
	{
		JsonType m_eType;
		string m_szValue;		// text of a string or number scalar
		bool m_bValue;
		List<JsonData> m_lisArray;
		Dictionary<string, JsonData> m_dicObject;

		public JsonData()
		{
			m_eType = JsonType.None;
		}

		internal JsonData(JsonType eType, string szValue)
		{
			m_eType = eType;
			m_szValue = szValue;
			if (eType == JsonType.Array)
				m_lisArray = new List<JsonData>();
			else if (eType == JsonType.Object)
				m_dicObject = new Dictionary<string, JsonData>();
		}

		public JsonData(bool bValue) { m_eType = JsonType.Boolean; m_bValue = bValue; }
		public JsonData(int iValue) { m_eType = JsonType.Int; m_szValue = iValue.ToString(CultureInfo.InvariantCulture); }
		public JsonData(long lValue) { m_eType = JsonType.Long; m_szValue = lValue.ToString(CultureInfo.InvariantCulture); }
		public JsonData(double dValue) { m_eType = JsonType.Double; m_szValue = dValue.ToString("R", CultureInfo.InvariantCulture); }
		public JsonData(string szValue) { m_eType = JsonType.String; m_szValue = szValue; }

		public static implicit operator JsonData(bool bValue) { return new JsonData(bValue); }
		public static implicit operator JsonData(int iValue) { return new JsonData(iValue); }
		public static implicit operator JsonData(long lValue) { return new JsonData(lValue); }
		public static implicit operator JsonData(double dValue) { return new JsonData(dValue); }
		public static implicit operator JsonData(string szValue) { return new JsonData(szValue); }

		public JsonType GetJsonType() { return m_eType; }
		public bool IsObject { get { return m_eType == JsonType.Object; } }
		public bool IsArray { get { return m_eType == JsonType.Array; } }
		public bool IsString { get { return m_eType == JsonType.String; } }
		public bool IsInt { get { return m_eType == JsonType.Int; } }
		public bool IsLong { get { return m_eType == JsonType.Long; } }
		public bool IsDouble { get { return m_eType == JsonType.Double; } }
		public bool IsBoolean { get { return m_eType == JsonType.Boolean; } }

		// an empty value turns into an object or an array on first use, as LitJson does
		Dictionary<string, JsonData> AsObject()
		{
			if (m_eType == JsonType.None)
			{
				m_eType = JsonType.Object;
				m_dicObject = new Dictionary<string, JsonData>();
			}
			if (m_eType != JsonType.Object)
				throw new InvalidOperationException("Instance of JsonData is not a dictionary");
			return m_dicObject;
		}

		List<JsonData> AsArray()
		{
			if (m_eType == JsonType.None)
			{
				m_eType = JsonType.Array;
				m_lisArray = new List<JsonData>();
			}
			if (m_eType != JsonType.Array)
				throw new InvalidOperationException("Instance of JsonData is not a list");
			return m_lisArray;
		}

		public JsonData this[string szKey]
		{
			get { return AsObject()[szKey]; }
			set { AsObject()[szKey] = value; }
		}

		public JsonData this[int iIndex]
		{
			get
			{
				if (m_eType == JsonType.Object)
				{
					// position in an object: the value of its iIndex-th key
					int i = 0;
					foreach (JsonData jValue in m_dicObject.Values)
					{
						if (i++ == iIndex)
							return jValue;
					}
					throw new ArgumentOutOfRangeException("iIndex");
				}
				return AsArray()[iIndex];
			}
			// Setting by position on an object throws in this stub, while LitJson sets the value
			// of the key at that position.
			set { AsArray()[iIndex] = value; }
		}

		public int Count
		{
			get
			{
				if (m_eType == JsonType.Array)
					return m_lisArray.Count;
				if (m_eType == JsonType.Object)
					return m_dicObject.Count;
				// A scalar or empty value counts 0 in this stub, unlike LitJson, whose Count
				// throws unless the value is an object or an array.
				return 0;
			}
		}

		public ICollection<string> Keys
		{
			get { return AsObject().Keys; }
		}

		public bool ContainsKey(string szKey)
		{
			// Here an empty value stays empty and a scalar gives false, while LitJson's
			// ContainsKey turns an empty value into an object and throws on scalars.
			return m_eType == JsonType.Object && m_dicObject.ContainsKey(szKey);
		}

		public int Add(JsonData jValue)
		{
			List<JsonData> lisArray = AsArray();
			lisArray.Add(jValue);
			return lisArray.Count - 1;
		}

		public override string ToString()
		{
			switch (m_eType)
			{
				case JsonType.Object: return "JsonData object";
				case JsonType.Array: return "JsonData array";
				case JsonType.Boolean: return m_bValue.ToString();
				// An empty value prints as an empty string here, while LitJson prints a fixed
				// "Uninitialized JsonData" text.
				case JsonType.None: return string.Empty;
			}
			// A parsed number prints its digits as written, so 1.50 stays 1.50 and 1e2 stays 1e2,
			// unlike LitJson, which prints the parsed value (1.5 and 100).
			return m_szValue;
		}

		public string ToJson()
		{
			StringBuilder sb = new StringBuilder();
			WriteJson(sb);
			return sb.ToString();
		}

		void WriteJson(StringBuilder sb)
		{
			switch (m_eType)
			{
				case JsonType.None: sb.Append("null"); break;
				case JsonType.Boolean: sb.Append(m_bValue ? "true" : "false"); break;
				case JsonType.String: sb.Append(System.Text.Json.JsonSerializer.Serialize(m_szValue)); break;
				case JsonType.Array:
					sb.Append('[');
					for (int i = 0; i < m_lisArray.Count; i++)
					{
						if (i > 0) sb.Append(',');
						WriteValue(sb, m_lisArray[i]);
					}
					sb.Append(']');
					break;
				case JsonType.Object:
					sb.Append('{');
					bool bFirst = true;
					foreach (KeyValuePair<string, JsonData> kv in m_dicObject)
					{
						if (!bFirst) sb.Append(',');
						bFirst = false;
						sb.Append(System.Text.Json.JsonSerializer.Serialize(kv.Key)).Append(':');
						WriteValue(sb, kv.Value);
					}
					sb.Append('}');
					break;
				default: sb.Append(m_szValue); break;
			}
		}

		static void WriteValue(StringBuilder sb, JsonData jValue)
		{
			if (jValue == null)
				sb.Append("null");
			else
				jValue.WriteJson(sb);
		}

		#region IDictionary (for ((IDictionary)json).Contains(key))
		bool IDictionary.Contains(object key) { return key is string && ContainsKey((string)key); }
		object IDictionary.this[object key] { get { return this[(string)key]; } set { this[(string)key] = (JsonData)value; } }
		ICollection IDictionary.Keys { get { return AsObject().Keys; } }
		ICollection IDictionary.Values { get { return AsObject().Values; } }
		void IDictionary.Add(object key, object value) { AsObject().Add((string)key, (JsonData)value); }
		void IDictionary.Clear() { AsObject().Clear(); }
		void IDictionary.Remove(object key) { AsObject().Remove((string)key); }
		bool IDictionary.IsFixedSize { get { return false; } }
		bool IDictionary.IsReadOnly { get { return false; } }
		IDictionaryEnumerator IDictionary.GetEnumerator() { return ((IDictionary)AsObject()).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_eType == JsonType.Array ? m_lisArray.GetEnumerator() : ((IDictionary)AsObject()).GetEnumerator(); }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)AsObject()).CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		#endregion
	}
}
