// Stand-in for iTween: a small working replacement for MoveTo, MoveBy, Stop and Hash. Each tween is
// an iTween component on the target that, after "delay", moves its transform over "time" seconds
// with the "easetype" asked, then calls the "oncomplete" method on "oncompletetarget" (or the
// target), passing "oncompleteparams" if given. Keys are read without regard to case, as the
// callers mix "onComplete", "OnComplete" and "easeType", "easetype".
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInCubic }

	Hashtable args;
	bool by;
	Vector3 from, to, amount;
	float time, delay, elapsed, last;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Moves the target to "position" (world space).
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween t = launch(target, args);
		t.to = (Vector3)args["position"];
	}

	// Moves the target by "x", "y" and "z" along its own axes.
	public static void MoveBy(GameObject target, Hashtable args)
	{
		iTween t = launch(target, args);
		t.by = true;
		t.amount = new Vector3(number(args, "x", 0f), number(args, "y", 0f), number(args, "z", 0f));
	}

	// Ends every tween on the target; their oncomplete is not called.
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) Destroy(t);
	}

	static iTween launch(GameObject target, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.args = args;
		t.time = number(args, "time", 1f);
		t.delay = number(args, "delay", 0f);
		return t;
	}

	static float number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	float ease(float t)
	{
		EaseType e = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		if (e == EaseType.easeOutQuad) return -t * (t - 2f);
		if (e == EaseType.easeInCubic) return t * t * t;
		return t;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = transform.position;
			if (!by && args.ContainsKey("orienttopath") && (bool)args["orienttopath"] && to != from)
				transform.rotation = Quaternion.LookRotation(to - from);
		}
		float p = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		if (by)
		{
			transform.Translate(amount * (ease(p) - last));
			last = ease(p);
		}
		else
			transform.position = Vector3.LerpUnclamped(from, to, ease(p));
		if (p < 1f) return;

		Destroy(this);
		string method = args["oncomplete"] as string;
		if (method == null) return;
		GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null) m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { args["oncompleteparams"] } : null);
		}
	}
}
