// Stand-in for the Unity engine's player loop: the lifecycle messages (Awake, OnEnable, Start,
// Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy), coroutines, Destroy,
// Instantiate as a copy of the object, its children and their field values, and scene loading.
// The host runs it one frame at a time through Application.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every object, behaviour, coroutine and timed destroy, and RunFrame plays one frame in
	/// order: it loads any pending scene, sends Start to live scripts not yet started, and repeats
	/// FixedUpdate and the physics step once for each whole fixed step that has passed. It then
	/// runs Update, the waiting coroutines, each behaviour's Tick, LateUpdate, the end-of-frame
	/// coroutines and the destroys now due. Messages are found by reflection and cached per type
	/// and name, and an exception in one is logged without stopping the frame. Instantiate copies
	/// an object's hierarchy with new components and their serialized fields, and references inside
	/// the copy point at the copies.
	/// </summary>
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, Object>> laterDestroys = new List<KeyValuePair<float, Object>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static float fixedTime;
		internal static string pendingScene;

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			methods[key] = m;
			return m;
		}

		// Calls a message such as Update if the behaviour has it; as in Unity, an exception is logged
		// and the frame goes on.
		internal static void Send(Behaviour b, string message)
		{
			MethodInfo m = FindMethod(b.GetType(), message);
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, null);
				if (r is IEnumerator && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, (IEnumerator)r, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		// The same with one argument, such as OnApplicationPause(bool).
		internal static void Send(Behaviour b, string message, object arg)
		{
			MethodInfo m = null;
			for (Type t = b.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { arg.GetType() }, null);
			if (m == null) return;
			try
			{
				m.Invoke(b, new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		// Sends a message with its argument, such as OnTriggerEnter, to the live scripts of an object.
		internal static void Send(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				if (Live(b)) Send(b, message, arg);
		}

		static bool Live(Behaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Added(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null) return;
			behaviours.Add(b);
			if (c.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			// Disabling one script stops its coroutines here, unlike Unity, where they keep
			// running until the object is deactivated or the script is destroyed.
			if (!enabled) StopCoroutines(b as MonoBehaviour, c => true);
			Send(b, enabled ? "OnEnable" : "OnDisable");
		}

		// Called when an object's active-in-hierarchy state flips: the behaviours of it and its
		// active children wake or are disabled.
		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				if (nowActive) Wake(b);
				else if (b.awoken && b.enabled)
				{
					StopCoroutines(b as MonoBehaviour, x => true);
					Send(b, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			laterDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray())
					if (!(c is Transform)) DestroyNow(c);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				go.transform.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp == null || comp is Transform)
			{
				obj.destroyed = true;
				return;
			}
			Behaviour b = comp as Behaviour;
			if (b != null)
			{
				if (b.awoken && b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
				StopCoroutines(b as MonoBehaviour, c => true);
				if (b.awoken) Send(b, "OnDestroy");
				behaviours.Remove(b);
			}
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			// An asset such as a Material reaches Copy as a UnityEngine.Object, and Copy returns
			// that unchanged, so here Instantiate gives back the original itself, unlike Unity,
			// which makes a new copy.
			if (source == null) return (Object)Copy(original, new Dictionary<object, object>(), 0);
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneObjects(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map, 0);
			if (parent != null) copy.transform.SetParent(parent, false);
			if (placed)
			{
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			}
			if (copy.activeInHierarchy) ActivationChanged(copy, true);
			return (Object)map[original];
		}

		static GameObject CloneObjects(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			copy.active = false;
			copy.tag = source.tag;
			if (source.transform is RectTransform) copy.AddComponent(typeof(RectTransform));
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			CopyFields(st, ct, map, 0);
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.go = copy;
				copy.components.Add(cc);
				if (cc is Behaviour)
				{
					((Behaviour)cc).enabled = ((Behaviour)c).enabled;
					behaviours.Add((Behaviour)cc);
				}
				map[c] = cc;
			}
			foreach (Transform child in st.children)
			{
				GameObject cchild = CloneObjects(child.gameObject, map);
				cchild.transform.parentT = ct;
				ct.children.Add(cchild.transform);
			}
			copy.active = source.active;
			return copy;
		}

		// Copies the fields Unity serializes (public or [SerializeField], not [NonSerialized]);
		// references into the copied hierarchy point at the copies.
		static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Copy(f.GetValue(from), map, depth));
				}
			}
		}

		static object Copy(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			object mapped;
			if (map.TryGetValue(v, out mapped)) return mapped;
			Type t = v.GetType();
			if (v is Object || t.IsPrimitive || t.IsEnum || t.IsValueType || v is string || depth > 7) return v;
			if (t.IsArray)
			{
				Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
				return b;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList a = (IList)v, b = (IList)Activator.CreateInstance(t);
				foreach (object o in a) b.Add(Copy(o, map, depth + 1));
				return b;
			}
			if (!t.IsSerializable || t.GetConstructor(Type.EmptyTypes) == null) return v;
			object copy = Activator.CreateInstance(t);
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			if (owner == null) return;
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == owner && which(c)) { c.done = true; coroutines.Remove(c); }
		}

		// Runs a coroutine up to its next yield and records what it waits for.
		static void Step(Coroutine c)
		{
			bool more;
			c.steppedFrame = Time.frameCount;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more || c.done)
			{
				c.done = true;
				coroutines.Remove(c);
				return;
			}
			object y = c.routine.Current;
			if (y is IEnumerator) y = StartCoroutine(c.owner, (IEnumerator)y, null);
			c.waitingFor = y;
			if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
		}

		static void ResumeWaiting(Func<Coroutine, bool> ready)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner == null || !c.owner.gameObject.activeInHierarchy) continue;
				if (ready(c)) Step(c);
			}
		}

		internal static IEnumerable<Behaviour> LiveBehaviours()
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (Live(b)) yield return b;
		}

		internal static void RunFrame(float deltaTime)
		{
			Time.Advance(deltaTime);
			if (pendingScene != null) SceneManagement.SceneManager.MakePendingScene();

			foreach (Behaviour b in LiveBehaviours())
			{
				MonoBehaviour m = b as MonoBehaviour;
				if (m != null && !m.started)
				{
					m.started = true;
					Send(m, "Start");
				}
			}

			if (Time.fixedDeltaTime > 0f)
			{
				while (fixedTime + Time.fixedDeltaTime <= Time.time)
				{
					fixedTime += Time.fixedDeltaTime;
					foreach (Behaviour b in LiveBehaviours())
						if (b is MonoBehaviour && ((MonoBehaviour)b).started) Send(b, "FixedUpdate");
					Physics.Step(Time.fixedDeltaTime);
					ResumeWaiting(c => c.waitingFor is WaitForFixedUpdate);
				}
			}

			foreach (Behaviour b in LiveBehaviours())
				if (b is MonoBehaviour && ((MonoBehaviour)b).started) Send(b, "Update");

			ResumeWaiting(c => (c.steppedFrame != Time.frameCount && (c.waitingFor == null
					|| !(c.waitingFor is YieldInstruction || c.waitingFor is CustomYieldInstruction)
					|| (c.waitingFor is WaitForSeconds && c.resumeAt <= Time.time)))
				|| (c.waitingFor is Coroutine && ((Coroutine)c.waitingFor).done)
				|| (c.waitingFor is CustomYieldInstruction && !((CustomYieldInstruction)c.waitingFor).keepWaiting));

			foreach (Behaviour b in LiveBehaviours())
				b.Tick(Time.deltaTime);

			foreach (Behaviour b in LiveBehaviours())
				if (b is MonoBehaviour && ((MonoBehaviour)b).started) Send(b, "LateUpdate");

			ResumeWaiting(c => c.waitingFor is WaitForEndOfFrame);

			foreach (KeyValuePair<float, Object> d in laterDestroys.ToArray())
				if (d.Key <= Time.time)
				{
					laterDestroys.Remove(d);
					if (d.Value) DestroyNow(d.Value);
				}
		}
	}
}
