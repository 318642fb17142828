// Stand-in for LitJson's JsonMapper: ToObject(string) parses text into a JsonData tree,
// handing the parsing to System.Text.Json.
using System.Globalization;
using System.Text.Json;

namespace LitJson
{
	public class JsonMapper
	{
		// no value in the text (empty or blank): null, as LitJson gives
		public static JsonData ToObject(string szJson)
		{
			if (string.IsNullOrWhiteSpace(szJson))
				return null;
			using (JsonDocument doc = JsonDocument.Parse(szJson, new JsonDocumentOptions { AllowTrailingCommas = true }))
			{
				return ToData(doc.RootElement);
			}
		}

		static JsonData ToData(JsonElement el)
		{
			switch (el.ValueKind)
			{
				case JsonValueKind.Object:
					JsonData jObject = new JsonData(JsonType.Object, null);
					foreach (JsonProperty prop in el.EnumerateObject())
						jObject[prop.Name] = ToData(prop.Value);
					return jObject;
				case JsonValueKind.Array:
					JsonData jArray = new JsonData(JsonType.Array, null);
					foreach (JsonElement item in el.EnumerateArray())
						jArray.Add(ToData(item));
					return jArray;
				case JsonValueKind.String:
					return new JsonData(el.GetString());
				case JsonValueKind.Number:
					// keep the number's own digits as its text
					string szRaw = el.GetRawText();
					int iValue;
					long lValue;
					if (int.TryParse(szRaw, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out iValue))
						return new JsonData(JsonType.Int, szRaw);
					if (long.TryParse(szRaw, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out lValue))
						return new JsonData(JsonType.Long, szRaw);
					return new JsonData(JsonType.Double, szRaw);
				case JsonValueKind.True:
					return new JsonData(true);
				case JsonValueKind.False:
					return new JsonData(false);
			}
			return new JsonData();
		}
	}
}
