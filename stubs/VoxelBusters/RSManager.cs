// Stand-in for VoxelBusters.RuntimeSerialization.RSManager: saves an object, and the
// [RuntimeSerializable] state it reaches, as JSON in <Application.persistentDataPath>/<id>.json,
// and reads it back onto the objects the scene holds, matched by their UIDSystem ids.
// A saved GameObject brings the [RuntimeSerializable] components of itself and its children; a
// reached component brings its own state. Components are kept by UIDSystem id, plain
// [RuntimeSerializable] objects once each by reference id (so shared ones stay shared; they are
// made anew on load). References to engine objects without a UIDSystem (sprites, ...) are not
// saved, so loading leaves such fields as they are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using UnityEngine;
using Object = UnityEngine.Object;

namespace VoxelBusters.RuntimeSerialization
{
	public static class RSManager
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };
		// Returned for a value that is not saved.
		static readonly JsonNode skip = JsonValue.Create(0);

		public static void Serialize<T>(T obj, string id, eSaveTarget target)
		{
			Debug.Log("RSManager.Serialize " + id + " to " + target);
			Saver s = new Saver();
			JsonNode root = s.write(obj);
			JsonObject file = new JsonObject();
			file["root"] = root == skip ? null : root;
			file["components"] = s.components;
			file["objects"] = s.objects;
			File.WriteAllText(pathOf(id), file.ToJsonString());
		}

		// Returns the restored object, or the default when nothing was saved under the id.
		public static T Deserialize<T>(string id)
		{
			Debug.Log("RSManager.Deserialize " + id);
			if (!File.Exists(pathOf(id))) return default(T);
			JsonObject file = JsonNode.Parse(File.ReadAllText(pathOf(id))).AsObject();
			Loader l = new Loader { objects = file["objects"].AsObject() };
			foreach (UIDSystem u in Object.FindObjectsOfType<UIDSystem>(true))
			{
				l.gameObjects[u.getGameObjectUID()] = u.gameObject;
				foreach (Component c in u.GetComponents<Component>()) l.components[u.getUID(c)] = c;
			}
			foreach (KeyValuePair<string, JsonNode> saved in file["components"].AsObject())
			{
				Component c;
				if (l.components.TryGetValue(saved.Key, out c)) l.readFields(c, saved.Value.AsObject());
			}
			return (T)l.read(file["root"], typeof(T), null);
		}

		static string pathOf(string id)
		{
			return Path.Combine(Application.persistentDataPath, id + ".json");
		}

		// The fields saved of a type: a struct's all; a [RuntimeSerializable] class's as its flags
		// say, from it down to its objectBaseType, less [NonRuntimeSerializedField] ones.
		static List<FieldInfo> fieldsOf(Type type)
		{
			List<FieldInfo> list = new List<FieldInfo>();
			RuntimeSerializableAttribute a = type.GetCustomAttribute<RuntimeSerializableAttribute>();
			bool allPublic = a == null || a.serializeAllPublicVariables, allNonPublic = a == null || a.serializeAllNonPublicVariables;
			for (Type t = type; t != null && t != (a == null ? null : a.objectBaseType) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonRuntimeSerializedFieldAttribute)) || !saveable(f.FieldType)) continue;
					if (f.IsDefined(typeof(RuntimeSerializeFieldAttribute)) || (f.IsPublic ? allPublic : allNonPublic)) list.Add(f);
				}
			}
			return list;
		}

		static bool saveable(Type t)
		{
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))) return saveable(elementOf(t));
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(RuntimeSerializableAttribute));
		}

		static Type elementOf(Type t)
		{
			return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
		}

		class Saver
		{
			public JsonObject components = new JsonObject(), objects = new JsonObject();
			Dictionary<object, string> refs = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
			HashSet<GameObject> savedGameObjects = new HashSet<GameObject>();

			public JsonNode write(object v)
			{
				if (v == null || (v is Object && (Object)v == null)) return null;
				Type t = v.GetType();
				if (v is Object) return writeReference((Object)v);
				if (t.IsPrimitive || t.IsEnum || v is string) return JsonSerializer.SerializeToNode(v, t, options);
				if (v is IList)
				{
					JsonArray a = new JsonArray();
					foreach (object e in (IList)v)
					{
						JsonNode n = write(e);
						if (n == skip) return skip;
						a.Add(n);
					}
					return a;
				}
				if (t.IsValueType) return writeFields(v, new JsonObject());
				string id;
				if (!refs.TryGetValue(v, out id))
				{
					refs[v] = id = refs.Count.ToString();
					JsonObject o = new JsonObject { ["$type"] = t.AssemblyQualifiedName };
					objects[id] = o;
					writeFields(v, o);
				}
				return new JsonObject { ["$ref"] = id };
			}

			JsonNode writeReference(Object v)
			{
				GameObject go = v is Component ? ((Component)v).gameObject : v as GameObject;
				UIDSystem uids = go == null ? null : go.GetComponent<UIDSystem>();
				if (uids == null) return skip;
				if (v is GameObject)
				{
					if (savedGameObjects.Add(go))
						foreach (Component c in go.GetComponentsInChildren<Component>(true)) save(c);
					return new JsonObject { ["$go"] = uids.getGameObjectUID() };
				}
				save((Component)v);
				return new JsonObject { ["$uid"] = uids.getUID((Component)v) };
			}

			void save(Component c)
			{
				UIDSystem uids = c.GetComponent<UIDSystem>();
				if (uids == null || !c.GetType().IsDefined(typeof(RuntimeSerializableAttribute))) return;
				string uid = uids.getUID(c);
				if (components.ContainsKey(uid)) return;
				JsonObject o = new JsonObject();
				components[uid] = o;
				writeFields(c, o);
			}

			JsonObject writeFields(object v, JsonObject o)
			{
				foreach (FieldInfo f in fieldsOf(v.GetType()))
				{
					JsonNode n = write(f.GetValue(v));
					if (n != skip) o[f.Name] = n;
				}
				return o;
			}
		}

		class Loader
		{
			public Dictionary<string, GameObject> gameObjects = new Dictionary<string, GameObject>();
			public Dictionary<string, Component> components = new Dictionary<string, Component>();
			public JsonObject objects;
			Dictionary<string, object> made = new Dictionary<string, object>();

			// current is kept when a saved reference names nothing in the scene.
			public object read(JsonNode n, Type t, object current)
			{
				if (n == null) return null;
				if (n is JsonValue) return n.Deserialize(t, options);
				if (n is JsonArray)
				{
					JsonArray a = (JsonArray)n;
					IList list = t.IsArray ? Array.CreateInstance(elementOf(t), a.Count) : (IList)Activator.CreateInstance(t);
					for (int i = 0; i < a.Count; i++)
					{
						object e = read(a[i], elementOf(t), null);
						if (t.IsArray) list[i] = e;
						else list.Add(e);
					}
					return list;
				}
				JsonObject o = n.AsObject();
				if (o.ContainsKey("$go"))
				{
					GameObject go;
					return gameObjects.TryGetValue((string)o["$go"], out go) ? go : current;
				}
				if (o.ContainsKey("$uid"))
				{
					Component c;
					return components.TryGetValue((string)o["$uid"], out c) ? c : current;
				}
				if (o.ContainsKey("$ref"))
				{
					string id = (string)o["$ref"];
					object made;
					if (!this.made.TryGetValue(id, out made))
					{
						JsonObject saved = objects[id].AsObject();
						this.made[id] = made = Activator.CreateInstance(Type.GetType((string)saved["$type"]), true);
						readFields(made, saved);
					}
					return made;
				}
				object box = Activator.CreateInstance(t);
				readFields(box, o);
				return box;
			}

			public void readFields(object v, JsonObject saved)
			{
				foreach (FieldInfo f in fieldsOf(v.GetType()))
					if (saved.ContainsKey(f.Name)) f.SetValue(v, read(saved[f.Name], f.FieldType, f.GetValue(v)));
			}
		}
	}
}
