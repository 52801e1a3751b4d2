// Stand-in for the MiniJSON library (MiniJSON.Json): Serialize and Deserialize hand the work on to
// System.Text.Json. Objects read as Dictionary<string, object>, arrays as List<object>, integers as long,
// other numbers as double.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					return read(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj);
		}

		static object read(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						dict[p.Name] = read(p.Value);
					}
					return dict;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray())
					{
						list.Add(read(item));
					}
					return list;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (e.TryGetInt64(out l))
					{
						return l;
					}
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
