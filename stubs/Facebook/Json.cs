// Stand-in for Facebook.MiniJSON: Json.Deserialize hands on to System.Text.Json and gives the
// shapes the callers cast to (Dictionary<string, object>, List<object>, string, long, double, bool).
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				return toObject(doc.RootElement);
		}

		static object toObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> d = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = toObject(p.Value);
					return d;
				case JsonValueKind.Array:
					List<object> l = new List<object>();
					foreach (JsonElement i in e.EnumerateArray()) l.Add(toObject(i));
					return l;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					long n;
					if (e.TryGetInt64(out n)) return n;
					return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
