// Stand-in for the JsonFx readers (Pathfinding.Serialization.JsonFx and JsonFx.Json JsonReader).
// The game only names JsonFx.Json, so its JsonReader is empty. Deserialize<T> hands on to
// System.Text.Json: it fills the public properties of T, static ones included (the game reads
// RootObject.results statically), from the JSON members of the same name.
using System;
using System.Reflection;
using System.Text.Json;

namespace Pathfinding.Serialization.JsonFx
{
	public class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			T result = Activator.CreateInstance<T>();
			using (JsonDocument doc = JsonDocument.Parse(value))
				foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				{
					JsonElement member;
					if (p.CanWrite && doc.RootElement.TryGetProperty(p.Name, out member))
						p.SetValue(p.GetSetMethod().IsStatic ? null : (object)result, member.Deserialize(p.PropertyType));
				}
			return result;
		}
	}
}

namespace JsonFx.Json
{
	public class JsonReader { }
}
