// Stand-in for the Unity engine's scene loading: a load, at the start of the next frame, ends the
// objects not kept by DontDestroyOnLoad and asks the host, through one registered callback, to make
// the named scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scenes of the build, in order: scene 0 is the first the game starts with.
		static readonly string[] buildScenes = { "Splash", "MainMenu", "GameSceneG" };

		// Not Unity's: the host registers here the code that makes a named scene's objects.
		public static Action<string> sceneMaker;

		public static void LoadScene(string sceneName)
		{
			Debug.Log("Loading scene " + sceneName);
			Engine.pendingScene = sceneName;
		}
		public static void LoadScene(int sceneBuildIndex) { LoadScene(buildScenes[sceneBuildIndex]); }

		internal static void MakePendingScene()
		{
			string sceneName = Engine.pendingScene;
			Engine.pendingScene = null;
			foreach (GameObject go in new List<GameObject>(Engine.objects))
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) Object.DestroyImmediate(go);
			if (sceneMaker != null) sceneMaker(sceneName);
		}
	}
}
