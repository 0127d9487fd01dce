using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// A fresh start for each test: no objects left from the last one, a new folder for PlayerPrefs and
// saved files, time running at normal speed, and the game's loaded data cleared.
public static class World
{
	public static void Reset()
	{
		SceneManager.sceneMaker = Scenes.Make;
		SceneManager.LoadScene("none");
		Application.RunFrame(Program.FrameTime);
		foreach (Transform t in Object.FindObjectsOfType<Transform>(true))
			if (t != null && t.parent == null) Object.DestroyImmediate(t.gameObject);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		Time.timeScale = 1f;
		AllPlayerData.allPlayerInfos.Clear();
		ServerDataConfigTeams.serverDataLoadingComplete = false;
		ServerDataConfigPlayers.TransactionComplete = false;
		Scenes.made.Clear();
	}

	// From the menu into the match scene: a quick match, full or the one-innings chase.
	public static void ToMatch(bool chase)
	{
		Boot();
		Xunit.Assert.True(Program.RunUntil(() => LoadGameMenu.instance != null, 30f));
		LoadGameMenu menu = LoadGameMenu.instance;
		menu.loadQuickMatch();
		menu.loadGameSetting();
		if (chase) menu.loadGameModeNxt();
		menu.loadToMainGame();
		Xunit.Assert.True(Program.RunUntil(() => Scenes.made.Contains("GameSceneG"), 5f));
	}

	// Boots from the splash until the team and player data are loaded.
	public static void Boot()
	{
		Reset();
		Scenes.Start();
		Xunit.Assert.True(Program.RunUntil(() => ServerDataConfigTeams.serverDataLoadingComplete, 60f));
	}
}
