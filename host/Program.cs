// The start: plays the Unity engine's part and nothing else. It makes the objects of each scene the
// game asks for (Splash first, then each scene the code loads by name), holding the game's own
// scripts and the references they read (blank placeholders for art), runs frames with time
// advancing, and prints the game's log. A click is a call of the button's public method.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public const float FrameTime = 1f / 25f;

	public static void Main()
	{
		Scenes.Start();
		RunUntil(() => Scenes.made.Contains("MainMenu"), 60f);
	}

	// Runs frames until the condition holds or the game time given has passed.
	public static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds; t += FrameTime)
		{
			if (done()) return true;
			Application.RunFrame(FrameTime);
		}
		return done();
	}

	// A tap: the mouse button goes down and comes up over two frames.
	public static void Tap()
	{
		Input.mouseButtonsDown[0] = Input.mouseButtonsHeld[0] = true;
		Application.RunFrame(FrameTime);
		Input.mouseButtonsDown[0] = Input.mouseButtonsHeld[0] = false;
		Input.mouseButtonsUp[0] = true;
		Application.RunFrame(FrameTime);
		Input.mouseButtonsUp[0] = false;
	}
}

// The scenes, as the editor would have saved them: which objects, which scripts, which references.
public static class Scenes
{
	public static readonly List<string> made = new List<string>();
	static readonly List<GameObject> sceneObjects = new List<GameObject>();

	public static void Start()
	{
		SceneManager.sceneMaker = Make;
		SceneManager.LoadScene("Splash");
		Application.RunFrame(Program.FrameTime);
	}

	public static void Make(string scene)
	{
		Debug.Log("Host: making scene " + scene);
		sceneObjects.Clear();
		switch (scene)
		{
			case "Splash": Splash(); break;
			case "MainMenu": MainMenu(); break;
			case "GameSceneG": GameSceneG(); break;
		}
		foreach (GameObject go in sceneObjects)
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
				Wire(b);
		foreach (GameObject go in sceneObjects)
			go.SetActive(true);
		made.Add(scene);
	}

	static void Splash()
	{
		Add<SplashSceneScript>("SplashSceneScript");
		Add<ServerDataConfigTeams>("ServerDataConfigTeams");
		Add<ServerDataConfigPlayers>("ServerDataConfigPlayers");
		Add<AllPlayerData>("AllPlayerData");
		Add<AllTeamData>("AllTeamData");
		Add<PlayerPrefCountry>("PlayerPrefCountry");
		Add<SfxPlayer>("SfxPlayer").AudioSourceCacheSize = 4;
		Add<SplashAudio>("SplashAudio");
		Add<Prefences>("Prefences");
		Add<NCAdsEventHandler>("NCAdsEventHandler");
		Add<AppLovinIncentVideoAds>("AppLovinIncentVideoAds");
		Add<MyFBConsole>("MyFBConsole");
	}

	static void MainMenu()
	{
	}

	// An object of the scene with one of the game's scripts; it wakes when the scene is complete.
	public static T Add<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		sceneObjects.Add(go);
		return go.AddComponent<T>();
	}

	// Fills the references a script reads and the scene left empty: another of the game's scripts
	// where the scene holds one, else a blank placeholder (an object with its own component, or an
	// empty asset).
	static void Wire(MonoBehaviour b)
	{
		if (b.GetType().Assembly != typeof(Match).Assembly) return;
		for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.IsNotSerialized) continue;
				if (!typeof(Object).IsAssignableFrom(f.FieldType) || (Object)f.GetValue(b) != null) continue;
				f.SetValue(b, Placeholder(f.FieldType, f.Name, b.transform));
			}
	}

	static void GameSceneG()
	{
	}

	static Object Placeholder(Type type, string name, Transform parent)
	{
		if (type.Assembly == typeof(Match).Assembly)
		{
			Object[] found = (Object[])typeof(Object).GetMethod("FindObjectsOfType", new[] { typeof(bool) }).MakeGenericMethod(type).Invoke(null, new object[] { true });
			return found.Length > 0 ? found[0] : null;
		}
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent, false);
			if (type == typeof(GameObject))
			{
				go.AddComponent<Text>();
				go.AddComponent<Image>();
				go.AddComponent<AudioSource>();
				go.AddComponent<Animator>();
				return go;
			}
			return type == typeof(Transform) ? go.transform : go.AddComponent(type);
		}
		ConstructorInfo blank = type.GetConstructor(Type.EmptyTypes);
		return blank == null ? null : (Object)blank.Invoke(null);
	}
}
