// Stand-in for the Unity engine's runtime services: Time, Application, Debug (to standard output),
// PlayerPrefs (kept in a file under Application.persistentDataPath), Input (set by the host: the
// device stand-in), Screen, QualitySettings, AudioListener, Resources (real files under a Resources
// folder, blank placeholders for art), Physics (a plain step: gravity, the ground, triggers; rays hit
// nothing) and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		public static int renderedFrameCount { get { return frameCount; } }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		internal static void Advance(float seconds)
		{
			deltaTime = seconds * timeScale;
			time += deltaTime;
			frameCount++;
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		// The game's saved files and PlayerPrefs; the variable UNITY_PERSISTENT_DATA_PATH points
		// this folder elsewhere (the tests use a fresh one).
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CricketGame");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }

		// The game closes: every running script hears OnApplicationQuit.
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			foreach (Behaviour b in Engine.LiveBehaviours()) Engine.Send(b, "OnApplicationQuit");
		}

		// Not Unity's: the host's call that sends the app to the background (true) or brings it back
		// (false), as the device does; every running script hears OnApplicationPause with it.
		public static void Pause(bool paused)
		{
			Debug.Log("Application.Pause " + paused);
			foreach (Behaviour b in Engine.LiveBehaviours()) Engine.Send(b, "OnApplicationPause", paused);
		}

		// Not Unity's: the host's call that runs one frame of the player loop, with the time it took.
		public static void RunFrame(float deltaTime) { Engine.RunFrame(deltaTime); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				string path = FilePath;
				if (values == null || loadedFrom != path)
				{
					values = File.Exists(path)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
						: new Dictionary<string, JsonElement>();
					loadedFrom = path;
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// The device: the host sets the touches, the mouse position and the buttons held this frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static readonly bool[] mouseButtonsHeld = new bool[3];
		public static readonly bool[] mouseButtonsUp = new bool[3];
		public static readonly List<KeyCode> keysDown = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButton(int button) { return mouseButtonsHeld[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseButtonsUp[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static float dpi = 320f;
		public static int sleepTimeout;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

	public static class QualitySettings
	{
		public static BlendWeights blendWeights = BlendWeights.FourBones;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		// Reads a file under the Resources folder beside the program; for art it does not find it
		// gives a blank placeholder of the type asked for.
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = null;
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
					if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) { file = f; break; }
			if (type == typeof(TextAsset) || type == typeof(Object))
				return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			if (type == typeof(GameObject))
			{
				GameObject go = new GameObject(Path.GetFileName(path));
				go.SetActive(false);
				return go;
			}
			Object placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = Path.GetFileName(path);
			return placeholder;
		}
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		// Colliders here always read their transform, so there is nothing to sync.
		public static void SyncTransforms() { }

		// Not Unity's: the plain physics step the player loop runs after FixedUpdate. A body that is
		// not kinematic moves by its velocity under gravity. A body's collider that enters a trigger
		// collider (on its way since the last step) sends OnTriggerEnter to both; a free body that
		// lands on another collider, the ground, sends OnCollisionEnter to both, bounces with half its
		// downward speed (none when slow), and loses speed along the ground while it touches it.
		internal static void Step(float dt)
		{
			Collider[] colliders = Object.FindObjectsOfType<Collider>();
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (!body.isKinematic)
				{
					if (body.useGravity) body.velocity += gravity * dt;
					body.position += body.velocity * dt;
				}
				Collider own = body.GetComponent<Collider>();
				foreach (Collider other in colliders)
				{
					if (own == null || !own.enabled || other == own || !other.enabled || (!other.isTrigger && body.isKinematic)) continue;
					bool touching = other.isTrigger ? Crosses(body.lastPosition, body.position, own.bounds.size, other.bounds) : own.bounds.Intersects(other.bounds);
					if (!touching) { body.contacts.Remove(other); continue; }
					bool entered = body.contacts.Add(other);
					if (other.isTrigger)
					{
						if (!entered) continue;
						Engine.Send(other.gameObject, "OnTriggerEnter", own);
						Engine.Send(own.gameObject, "OnTriggerEnter", other);
						continue;
					}
					Vector3 v = body.velocity, p = body.position;
					body.position = new Vector3(p.x, other.bounds.center.y + (other.bounds.size.y + own.bounds.size.y) / 2f, p.z);
					if (v.y < 0f) v.y = v.y < -2f ? -v.y / 2f : 0f;
					float slow = Mathf.Max(0f, 1f - (entered ? 0.2f : dt / 2f));
					body.velocity = new Vector3(v.x * slow, v.y, v.z * slow);
					if (!entered) continue;
					Engine.Send(own.gameObject, "OnCollisionEnter", new Collision { collider = other });
					Engine.Send(other.gameObject, "OnCollisionEnter", new Collision { collider = own });
				}
				body.lastPosition = body.position;
			}
		}

		// Whether a box of the size given, going from one point to another, meets the bounds.
		static bool Crosses(Vector3 from, Vector3 to, Vector3 size, Bounds b)
		{
			float enter = 0f, exit = 1f;
			for (int i = 0; i < 3; i++)
			{
				float half = (b.size[i] + size[i]) / 2f, lo = b.center[i] - half, hi = b.center[i] + half, d = to[i] - from[i];
				if (Mathf.Abs(d) < 1e-6f) { if (from[i] < lo || from[i] > hi) return false; continue; }
				float t0 = (lo - from[i]) / d, t1 = (hi - from[i]) / d;
				enter = Mathf.Max(enter, Mathf.Min(t0, t1));
				exit = Mathf.Min(exit, Mathf.Max(t0, t1));
			}
			return enter <= exit;
		}

		// There is no collision engine for rays: a ray hits nothing.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			return false;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			return false;
		}
	}

	// A web request made for real; the game waits for it as a coroutine yield.
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> request;

		public WWW(string url) { request = client.GetByteArrayAsync(url); }

		public override bool keepWaiting { get { return !request.IsCompleted; } }
		public Texture2D texture { get { return new Texture2D(2, 2); } }
	}
}
