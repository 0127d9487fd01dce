// The start: plays the Unity engine's part and nothing else. It makes the objects of each scene the
// game asks for (Splash first, then each scene the code loads by name), holding the game's own
// scripts and the references they read (blank placeholders for art), runs frames with time
// advancing, and prints the game's log. A click is a call of the button's public method.
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.RuntimeSerialization;
using Object = UnityEngine.Object;

public static class Program
{
	public const float FrameTime = 1f / 25f;
	// The Splash scene's frames take a frame's worth of real time, as on a device, so that the config
	// server's answer can come before the game's 20-second fallback; the tests run at full speed.
	public static bool realTimeSplash;

	public static void Main()
	{
		ServeConfig();
		realTimeSplash = true;
		Scenes.Start();
		RunUntil(() => Scenes.made.Contains("MainMenu"), 60f);
		// The player leaves the app at the main menu and comes back to it.
		Application.Pause(true);
		Application.Pause(false);
		PlayMenu();
		RunUntil(() => Scenes.made.Contains("GameSceneG"), 1f);
		PlayMatch();
		PlayOver();
		Application.Quit();
	}

	// The main menu's presses: Quick match, next opponent, overs, BATTING / FULL MATCH, play. With a
	// match saved by an earlier run, Quick match shows the resume popup instead, and play resumes it.
	public static void PlayMenu()
	{
		LoadGameMenu menu = LoadGameMenu.instance;
		menu.loadQuickMatch();
		if (menu.ResumeMatchPopupGameObject.activeSelf)
		{
			Debug.Log("Host: resume popup shown, the saved match is resumed");
			menu.loadToMainGame();
			return;
		}
		RunUntil(() => false, 0.5f);
		menu.loadnxtConR();
		menu.loadGameSetting();
		menu.loadOverNxt();
		menu.loadGameModeNxt();
		menu.loadGameModeNxt();
		menu.loadToMainGame();
		Match m = Match.mmd;
		Debug.Log("Host: match " + m.yourTeam.fullName + " v " + m.opponentTeam.fullName + ", " + m.noOfOvers + " overs (" + m.overLimitPerBowler
			+ " a bowler), " + m.gameMode.name + " " + m.gameMode.mode + " (" + menu.gameModeText.GetComponent<Text>().text + "), " + m.difficulty);
	}

	// Runs frames until the condition holds or the game time given has passed.
	public static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds; t += FrameTime)
		{
			if (done()) return true;
			Application.RunFrame(FrameTime);
			if (realTimeSplash && Scenes.made.Count > 0 && Scenes.made[Scenes.made.Count - 1] == "Splash") Thread.Sleep((int)(FrameTime * 1000));
		}
		return done();
	}

	// The setting CONFIG_SERVER_DATA names a folder of newer team and player data: the stand-in config
	// server serves it, and the game's requests reach it through the proxy set here (what HTTP_PROXY
	// sets, but taking effect after a first request too). Without the setting, none.
	public static ConfigServer ServeConfig()
	{
		string folder = Environment.GetEnvironmentVariable("CONFIG_SERVER_DATA");
		if (string.IsNullOrEmpty(folder)) return null;
		ConfigServer server = new ConfigServer(folder);
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.port);
		Debug.Log("Host: config server serving " + folder + " on port " + server.port);
		return server;
	}

	// The match as the player plays it: calls heads, bats when the toss is won. A resumed match goes
	// on from the ball it was saved at.
	public static void PlayMatch()
	{
		if (PlayerPrefs.GetString("ResumeMatchPossible") == "Yes")
		{
			RunUntil(() => GameManager.gm != null && GameManager.gm.currentState == GameState.MatchRunning, 60f);
			Debug.Log("Host: resumed match " + Match.mmd.yourTeam.fullName + " v " + Match.mmd.opponentTeam.fullName + ", score "
				+ GameHUD.instance.score.text + " in " + GameHUD.instance.overs.text);
			ToNextBall();
			return;
		}
		RunUntil(() => CutSceneManager.csm != null && CutSceneManager.csm.activeCutScene == TossCutScene.instance, 120f);
		Toss_Controller.instance.headBtn();
		RunUntil(() => Toss_Controller.instance.tossWonScreen.activeSelf || Toss_Controller.instance.tossLostScreen.activeSelf, 10f);
		Debug.Log("Host: " + Toss_Controller.instance.announceTossResult.text);
		if (Toss_Controller.instance.tossWonScreen.activeSelf) Toss_Controller.instance.selectBattingBtn();
		else Toss_Controller.instance.lostScreenBtn();
		RunUntil(() => CutSceneManager.csm.activeCutScene == BatSelectionCutscene.instance, 60f);
		// The squad list: the default pair is tapped off, then the third and fourth players are picked.
		PlayerSelectionBtn[] squad = PlayerAssign.instance.pal;
		foreach (int row in new[] { 0, 1, 2, 3 }) squad[row].clickonPlayerToSelectBat();
		LoadGameScenes.instance.battingSquadGone();
		Innings inn = Match.mmd.currentInnings;
		Team batting = inn.battingTeam;
		Debug.Log("Host: batsmen " + batting.currentBatsman.info.fullName + " and " + batting.runner.info.fullName);
		ToNextBall();
		Debug.Log("Host: " + inn.inningStates + ", " + inn.bowlingTeam.currentBowler.info.fullName
			+ " bowling, score " + GameHUD.instance.score.text + " in " + GameHUD.instance.overs.text);
	}

	// The over in play (or the innings, if sooner), from the bowler's run-up: a swipe in time on
	// two balls of three, each a shot of its own, and a late one on the third; on the fourth ball the
	// helicopter shot from the batting panel instead.
	public static void PlayOver()
	{
		Innings inn = Match.mmd.currentInnings;
		int over = inn.overManager.overs.Count;
		Vector2[] swipes = { new Vector2(-0.2f, -1), new Vector2(-0.7f, -0.7f), new Vector2(0, -1), new Vector2(1, 0), new Vector2(0.7f, -0.7f), new Vector2(-1, 0) };
		for (int ball = 1; ball <= 12 && inn.overManager.overs.Count == over && !inn.isComplete; ball++)
		{
			if (ball > 1) ToNextBall();
			bool inTime = ball % 3 != 0, special = ball == 4 && InventoryData.instance.helicopters > 0;
			BallChar bc = PlayBall(special ? (Vector2?)null : swipes[(ball - 1) % swipes.Length], inTime, special);
			string result = bc.isWicket ? "wicket, " + bc.outType : bc.isSix ? "six" : bc.isFour ? "four" : bc.getScore() + " run" + (bc.getScore() == 1 ? "" : "s");
			if (bc.isWideBall) result += ", wide";
			if (bc.isNoBall) result += ", no-ball";
			Debug.Log("Host: ball " + ball + ": " + (special ? "helicopter shot from the batting panel" : inTime ? "swipe in time" : "late swipe") + (bc.isStruckByBat ? ", hit by " + ShotSelector.ss.maxScoreShot.shotName : ", not hit")
				+ ": " + bc.ballStatus() + " (" + result + "); score " + GameHUD.instance.score.text + " in " + GameHUD.instance.overs.text);
		}
	}

	// On to the bowler's run-up: the cards' Next buttons are pressed, a bowler is picked when the
	// user bowls, the next batsman after a wicket (at the start, the pair chosen goes in), and the
	// other cutscenes are tapped through.
	public static void ToNextBall()
	{
		for (int i = 0; i < 2000 && Match.mmd.currentInnings.inningStates != InningStates.bowlerRuning; i++)
		{
			CutScene scene = CutSceneManager.csm.activeCutScene;
			if (scene == BattingScoreCardCutScene.instance) BattingScorecard.basc.nextButton();
			else if (scene == BowlingScorecardCutScene.instance) BowlingScoreCard.bosc.nextButton();
			else if (scene == BowlerSelectionCutScene.instance)
			{
				BowlerSelectionCardItem bowler = Array.Find(BowlerSelectionCard.bosc.playerSCItem, item => item.player != null && item.player.oversBowled < Match.mmd.overLimitPerBowler);
				bowler.buttonPressed();
				BowlerSelectionCard.bosc.nextButton();
				Debug.Log("Host: bowler " + bowler.player.info.fullName);
			}
			else if (scene == BatSelectionCutscene.instance && PlayerAssign.instance.selectNextBatsmanFromNow)
			{
				PlayerSelectionBtn next = Array.Find(PlayerAssign.instance.pal, row => !row.p.isOut && row.bgImage.sprite == row.playerDeselect);
				next.clickonPlayerToSelectBat();
				Debug.Log("Host: next batsman " + next.p.info.fullName);
			}
			else if (scene == BatSelectionCutscene.instance) LoadGameScenes.instance.battingSquadGone();
			Tap();
		}
	}

	// One ball as the batsman plays it: the swipe (if any), or the batting panel's helicopter shot,
	// comes as the ball nears him, in time (halfway down the pitch) or late (past the bat); run is
	// pressed when the game offers it; a replay is tapped off; until the umpire has decided and the
	// next ball begins. Returns the ball.
	public static BallChar PlayBall(Vector2? swipe, bool inTime, bool helicopter)
	{
		Innings inn = Match.mmd.currentInnings;
		Transform ball = BallInformationHolder.ballInfo.transform;
		RunUntil(() => inn.inningStates == InningStates.ballDelivered && ball.position.z > (inTime ? -3f : 4f), 10f);
		if (swipe != null) Swipe(swipe.Value);
		if (helicopter) InGameIAPElements.instance.BattingPanel.GetComponent<BattingPanel>().helicopterShotBtn();
		bool ran = false;
		RunUntil(() =>
		{
			if (!ran && InGameIAPElements.instance.showRunPanel) { ran = true; BatsmanInputProcessor.bip.runBtn(); }
			if (RecordManager.Instance.isPlaying) Tap();
			return inn.inningStates == InningStates.beginState;
		}, 60f);
		return inn.overManager.lastBall;
	}

	// A swipe: a finger goes down mid-screen, moves the way given over the next frame, and lifts.
	public static void Swipe(Vector2 direction)
	{
		Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2), end = start + direction * 250;
		Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Began, position = start } };
		Application.RunFrame(FrameTime);
		Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Moved, position = end, deltaPosition = end - start } };
		Application.RunFrame(FrameTime);
		Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Ended, position = end } };
		Application.RunFrame(FrameTime);
		Input.touches = new Touch[0];
	}

	// A tap: the mouse button goes down and comes up over two frames.
	public static void Tap()
	{
		Input.mouseButtonsHeld[0] = true;
		Application.RunFrame(FrameTime);
		Input.mouseButtonsHeld[0] = false;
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
			case "PlayerShowcase": PlayerShowcase(); break;
			case "GameSceneG": GameSceneG(); break;
		}
		foreach (GameObject go in sceneObjects)
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
				if (b.GetType().Assembly == typeof(Match).Assembly) Wire(b, b.transform);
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
		Add<MyFBConsole>("MyFBConsole").coinsToAwardOnFirstLogin = 100;
	}

	static void MainMenu()
	{
		ModelDefinations(Add<AllModelDefinations>("AllModelDefinations"));
		PlayerGOholder holder = Add<PlayerGOholder>("PlayerGOholder");
		holder.player_HighEndDevices = PlayerPrefab();
		Transform match = Add<Match>("MatchMakingData").transform;
		match.gameObject.AddComponent<UIDSystem>();
		Obj("OverManager1stInning", match, typeof(UIDSystem), typeof(OverManagement));
		Obj("OverManager2ndInning", match, typeof(UIDSystem), typeof(OverManagement));
		Add<InventoryData>("InventoryData");
		Add<CoinManagement>("CoinManagement");
		InventoryManagement store = Add<InventoryManagement>("InventoryManagement");
		store.priceHelicopterShot = store.priceReverseShot = store.priceScoopShot = store.priceUpper_CutShot = store.priceYorkerBall = store.priceReverse_SwingBall
			= store.priceCarrom_BowlBall = store.priceDoosraBall = store.priceGooglyBall = store.priceFlipperBall = store.priceTwoX_Speed_BoostRun = 100;
		Add<StoreManager>("StoreManager");
		Add<Settings>("Settings");
		Add<Prefences>("Prefences");
		Add<SfxClips>("SfxClips").Drums = new[] { new AudioClip() };
		Add<BlackScreen>("BlackScreen");
		Add<GaRef>("GaRef");
		OnExitClick exit = Add<OnExitClick>("OnExitClick");
		Add<NotificationMessage>("NotificationMessage");
		Add<MenuAnimation>("MenuAnimation");
		LoadGameMenu menu = Add<LoadGameMenu>("LoadGameMenu");
		// The popups are hidden until the code shows them.
		exit.exitPopup = Obj("exitPopup", exit.transform);
		exit.exitPopup.SetActive(false);
		menu.ResumeMatchPopupGameObject = Obj("ResumeMatchPopup", menu.transform);
		menu.ResumeMatchPopupGameObject.SetActive(false);
		// The sun the shadows are cast from, kept for the match.
		Add<LightDirectionForShadow>("Directional Light").transform.rotation = Quaternion.Euler(50, -30, 0);
	}

	// The showcase: the stand a player is shown at and his model's name; its buttons are nextPlayer and
	// prevPlayer.
	static void PlayerShowcase()
	{
		PlayerShowcase showcase = Add<PlayerShowcase>("PlayerShowcase");
		showcase.showPlayerAt = Point(showcase.transform, "showPlayerAt", new Vector3(0, 0, 5));
		showcase.showPlayerAt.rotation = Quaternion.Euler(0, 180, 0);
	}

	// The game's prefabs and assets: kept under an inactive holder, so they stay out of play until the
	// game copies them.
	static Transform assets;
	static Transform Assets
	{
		get
		{
			if (assets == null)
			{
				assets = new GameObject("Assets").transform;
				assets.gameObject.SetActive(false);
				Object.DontDestroyOnLoad(assets);
			}
			return assets;
		}
	}

	// The player prefab the game copies for each of the 22 players.
	static Player PlayerPrefab()
	{
		GameObject go = Obj("Player", Assets, typeof(UIDSystem));
		ApplyRootMotion rootMotion = go.AddComponent<ApplyRootMotion>();
		PlayerRenderer look = Obj("PlayerRenderer", go.transform).AddComponent<PlayerRenderer>();
		look.bat = Obj("bat", look.transform, typeof(MeshRenderer), typeof(MeshFilter)).GetComponent<Renderer>();
		look.hair = Obj("hair", look.transform, typeof(MeshRenderer), typeof(MeshFilter)).GetComponent<Renderer>();
		Player player = go.AddComponent<Player>();
		go.AddComponent<RecordElement>();
		// The bat's face, between its top and bottom edges.
		player.bf = look.bat.gameObject.AddComponent<BatFace>();
		player.bf.topEdge = Point(look.bat.transform, "topEdge", new Vector3(0, 0.85f, 0));
		player.bf.botEdge = Point(look.bat.transform, "botEdge", new Vector3(0, 0.1f, 0));
		// The player's shadow on the ground, from his feet to his head.
		ShadowMaker shadow = Obj("shadow", go.transform, typeof(MeshFilter), typeof(MeshRenderer)).AddComponent<ShadowMaker>();
		shadow.transformPairs = new[] { go.transform, Point(go.transform, "head", new Vector3(0, 1.8f, 0)) };
		shadow.radii = new[] { 0.3f, 0.2f };
		player.info = new PlayerInfo { careerStats = new PlayerCareerStats() };
		Wire(look, look.transform);
		Wire(player, go.transform);
		rootMotion.from = player.animator.transform;
		player.animator.gameObject.AddComponent<RecordElement>();
		player.animator.runtimeAnimatorController = PlayerAnimations();
		return player;
	}

	// The players' animation controller: the transitions whose states the game checks. The bowler
	// runs up and lets the ball go; the keeper takes it, stumps, and goes back to standing.
	static RuntimeAnimatorController PlayerAnimations()
	{
		const string keeper = "WicketKeeper Machine.";
		RuntimeAnimatorController controller = new RuntimeAnimatorController();
		controller.transitions.AddRange(new[]
		{
			new AnimatorTransition(null, "BowlerBalling", 0f, "BL_beginBowling"),
			new AnimatorTransition("BowlerBalling", "BallLeftHand", 1.5f),
			new AnimatorTransition("BallLeftHand", "returnToBowl", 0.5f),
			new AnimatorTransition(null, keeper + "idleStanding", 0f, "ReAssignPlayerRoleTrigger", "IsKeeperBool"),
			new AnimatorTransition(keeper + "idleStanding", keeper + "WKCatchToStump", 0f, "WK_CatchTrigger"),
			new AnimatorTransition(keeper + "WKCatchToStump", keeper + "WKStump", 0f, "WK_StumpTrigger"),
			new AnimatorTransition(keeper + "WKCatchToStump", keeper + "idleStanding", 1f, "WK_idle", "!WK_CatchTrigger"),
			new AnimatorTransition(keeper + "WKStump", keeper + "idleStanding", 1f, "WK_idle", "!WK_CatchTrigger")
		});
		return controller;
	}

	// The look of each team's players, one per model name the player data gives.
	static void ModelDefinations(AllModelDefinations all)
	{
		foreach (string code in new[] { "AUS", "BAN", "ENG", "IND", "NZL", "PAK", "SAF", "SLK", "WIN" })
			all.cachedModelDefinations.Add(Obj("Temp" + code, all.transform).AddComponent<ModelDefination>());
		all.deRefrencedDefination = Obj("deRefrencedDefination", all.transform).AddComponent<ModelDefination>();
	}

	// An object with the given components, under a parent.
	static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	// An object of the scene with one of the game's scripts; it wakes when the scene is complete.
	static T Add<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		sceneObjects.Add(go);
		return go.AddComponent<T>();
	}

	// Fills what the scene file would have given the script: every empty reference it reads gets
	// another of the game's scripts where the scene holds exactly one of that type, else a blank
	// placeholder (an object with its own component, or an empty asset); empty arrays, lists and
	// serializable classes are made, as Unity's loading makes them.
	static void Wire(object script, Transform owner, bool nested = false)
	{
		for (Type t = script.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.IsNotSerialized || f.IsInitOnly) continue;
				Type type = f.FieldType;
				object value = f.GetValue(script);
				if (typeof(Object).IsAssignableFrom(type))
				{
					if ((Object)value == null) f.SetValue(script, Placeholder(type, f.Name, owner));
				}
				else if (type.IsArray && IsAsset(type.GetElementType()) && (value == null || ((Array)value).Length == 0))
				{
					Array one = Array.CreateInstance(type.GetElementType(), 1);
					one.SetValue(Placeholder(type.GetElementType(), f.Name, owner), 0);
					f.SetValue(script, one);
				}
				else if (value == null && type.IsArray)
					f.SetValue(script, Array.CreateInstance(type.GetElementType(), 0));
				else if (value == null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(script, Activator.CreateInstance(type));
				else if (!nested && type.IsClass && type.IsSerializable && type.Assembly == typeof(Match).Assembly && type.GetConstructor(Type.EmptyTypes) != null)
				{
					if (value == null) f.SetValue(script, value = Activator.CreateInstance(type));
					Wire(value, owner, true);
				}
			}
	}

	// Art and sound: a list of them in the scene is given one blank one.
	static bool IsAsset(Type type)
	{
		return typeof(Object).IsAssignableFrom(type) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type);
	}

	static Object Placeholder(Type type, string name, Transform parent)
	{
		if (type.Assembly == typeof(Match).Assembly)
		{
			Object[] found = (Object[])typeof(Object).GetMethod("FindObjectsOfType", new[] { typeof(bool) }).MakeGenericMethod(type).Invoke(null, new object[] { true });
			found = Array.FindAll(found, o => o.GetType() == type);
			return found.Length == 1 ? found[0] : null;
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
				go.AddComponent<Camera>();
				return go;
			}
			return type == typeof(Transform) ? go.transform : go.AddComponent(type);
		}
		ConstructorInfo blank = type.GetConstructor(Type.EmptyTypes);
		return blank == null ? null : (Object)blank.Invoke(null);
	}

	static void GameSceneG()
	{
		Add<GameManager>("GameManager");
		Add<CutSceneManager>("CutSceneManager");
		Add<EmptyCutScene>("EmptyCutScene");
		StadiumCutScene stadiumCut = Add<StadiumCutScene>("StadiumCutScene");
		stadiumCut.waypoint1 = stadiumCut.waypoint2 = stadiumCut.waypoint3 = stadiumCut.waypoint4 = Points(stadiumCut.transform, "waypoint", 4, new Vector3(0, 15, -60), new Vector3(30, 0, 30));
		stadiumCut.lookAtPath1 = stadiumCut.lookAtPath2 = stadiumCut.lookAtPath3 = stadiumCut.lookAtPath4 = Points(stadiumCut.transform, "lookAt", 4, Vector3.zero, new Vector3(0, 0, 5));
		Add<TossCutScene>("TossCutScene");
		TargetCutScene targetCut = Add<TargetCutScene>("TargetCutScene");
		targetCut.yourDetails = new TargetCutScene.TeamTargetView { titleMsg = Texts(targetCut.transform, 3) };
		targetCut.oppDetails = new TargetCutScene.TeamTargetView { titleMsg = Texts(targetCut.transform, 3) };
		TeamWalkinCutScene walkin = Add<TeamWalkinCutScene>("TeamWalkinCutScene");
		walkin.cutscenePlayers = new Player[11];
		walkin.speed = new float[11];
		walkin.startPos = new GameObject[11];
		walkin.endPos = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			walkin.speed[i] = 1.2f;
			walkin.startPos[i] = Obj("start" + i, walkin.transform);
			walkin.startPos[i].transform.position = new Vector3(-40 + i, 0, 40);
			walkin.endPos[i] = Obj("end" + i, walkin.transform);
			walkin.endPos[i].transform.position = new Vector3(-20 + i * 4, 0, 15);
		}
		Add<BatSelectionCutscene>("BatSelectionCutscene");
		Add<BowlerSelectionCutScene>("BowlerSelectionCutScene");
		Add<BattingScoreCardCutScene>("BattingScoreCardCutScene");
		Add<BowlingScorecardCutScene>("BowlingScorecardCutScene");
		Add<CurrentBatsmanStatsCutScene>("CurrentBatsmanStatsCutScene");
		Add<CurrentBolwerStatsCutScene>("CurrentBolwerStatsCutScene");
		Add<CurrentRunnerStatsCutScene>("CurrentRunnerStatsCutScene");
		Add<CurrentPartnerShipStatsCutscene>("CurrentPartnerShipStatsCutscene");
		Add<PauseCutScene>("PauseCutScene");
		CurrentBatsman50Or100 milestone = Add<CurrentBatsman50Or100>("CurrentBatsman50Or100");
		milestone.batsmanStatAnimator = Obj("batsmanStat", milestone.transform, typeof(Animator)).GetComponent<Animator>();
		milestone.batsmanStatAnimator.gameObject.SetActive(false);
		Add<InningOverCutScene>("InningOverCutScene");
		WalkoutBatsmanCutScene walkout = Add<WalkoutBatsmanCutScene>("WalkoutBatsmanCutScene");
		walkout.startPos = new[] { Point(walkout.transform, "start", new Vector3(0, 0, 8)).gameObject };
		walkout.endPos = new[] { Point(walkout.transform, "end", new Vector3(-40, 0, 40)).gameObject };
		GameObject beginningCamera = Add<BeginningCamera>("BeginningCamera").gameObject;
		WalkinBatsmanCutScene walkinBatsman = Add<WalkinBatsmanCutScene>("WalkinBatsmanCutScene");
		walkinBatsman.startPos = new[] { Point(walkinBatsman.transform, "start", new Vector3(-40, 0, 40)).gameObject };
		walkinBatsman.endPos = new[] { Point(walkinBatsman.transform, "end", new Vector3(0, 0, 8)).gameObject };
		Toss_Controller toss = Add<Toss_Controller>("Toss_Controller");
		toss.yourTeamStats = Obj("yourTeamStats", toss.transform).AddComponent<TeamStatsViewInfo>();
		toss.oppTeamStats = Obj("oppTeamStats", toss.transform).AddComponent<TeamStatsViewInfo>();
		Add<LoadGameScenes>("LoadGameScenes");
		BattingSheetDataAssignment battingSheet = Add<BattingSheetDataAssignment>("BattingSheetDataAssignment");
		battingSheet.battingSheet = Rows<ShowBattingSheet>(battingSheet.transform, 11, 4);
		PlayerAssign squad = Add<PlayerAssign>("PlayerAssign");
		squad.pal = Rows<PlayerSelectionBtn>(squad.transform, 11, 3);
		Sprite deselected = new Sprite();
		foreach (PlayerSelectionBtn row in squad.pal)
		{
			row.bgImage = row.GetComponent<Image>();
			row.bgImage.sprite = row.playerDeselect = deselected;
		}
		BowlingStatsAssignment bowlingSheet = Add<BowlingStatsAssignment>("BowlingStatsAssignment");
		bowlingSheet.ballSheet = Rows<PlayerDisplayEntry>(bowlingSheet.transform, 11, 4);
		StdPositions places = Add<StdPositions>("StdPositions");
		places.battingWicket = Point(places.transform, "battingWicket", new Vector3(0, 0, 10));
		places.battingCrease = Point(places.transform, "battingCrease", new Vector3(0, 0, 8.8f));
		places.resetPositionForPlayers = Point(places.transform, "resetPositionForPlayers", new Vector3(0, 0, -200));
		places.runnerPosLeft = Point(places.transform, "runnerPosLeft", new Vector3(-1.5f, 0, -9.5f));
		places.runnerPosRight = Point(places.transform, "runnerPosRight", new Vector3(1.5f, 0, -9.5f));
		places.batsmanPosLeft = Point(places.transform, "batsmanPosLeft", new Vector3(-0.4f, 0, 9f));
		places.batsmanPosRight = Point(places.transform, "batsmanPosRight", new Vector3(0.4f, 0, 9f));
		places.widePositionLeft = Point(places.transform, "widePositionLeft", new Vector3(-1.4f, 0, 10));
		places.widePositionRight = Point(places.transform, "widePositionRight", new Vector3(1.4f, 0, 10));
		places.keeperPositionForStumping = Point(places.transform, "keeperPositionForStumping", new Vector3(0, 0, 11));
		places.BowlerGoesOutOfRunnersWayLeft = Point(places.transform, "BowlerGoesOutOfRunnersWayLeft", new Vector3(-3, 0, -4));
		places.BowlerGoesOutOfRunnersWayRight = Point(places.transform, "BowlerGoesOutOfRunnersWayRight", new Vector3(3, 0, -4));
		places.ReleasePos_FastLeft_RightSide = Point(places.transform, "ReleasePos_FastLeft_RightSide", new Vector3(0.9f, 2.2f, -9));
		places.ReleasePos_SFastLeft_RightSide = Point(places.transform, "ReleasePos_SFastLeft_RightSide", new Vector3(0.9f, 2.2f, -9));
		places.ReleasePos_SpinLeft_RightSide = Point(places.transform, "ReleasePos_SpinLeft_RightSide", new Vector3(0.7f, 2f, -9));
		places.ReleasePos_SpinRight_RightSide = Point(places.transform, "ReleasePos_SpinRight_RightSide", new Vector3(0.7f, 2f, -9));
		FieldManager field = Add<FieldManager>("FieldManager");
		Arrangement(field.transform, "Attacking", 30f);
		Arrangement(field.transform, "Defensive", 55f);
		BattingManager batting = Add<BattingManager>("BattingManager");
		batting.battingPosition = Point(batting.transform, "battingPosition", new Vector3(0.3f, 0, 9.2f));
		batting.resetPositionForBatsman = Point(batting.transform, "resetPositionForBatsman", new Vector3(0.3f, 0, 9.2f));
		batting.actual = Obj("actual", batting.battingPosition, typeof(ActualBattingAdjustmant)).transform;
		Add<BowlerManager>("BowlerManager");
		Add<BounceAt>("BounceAt");
		Add<BowlingAI>("BowlingAI");
		BowlingUser bowlingUser = Add<BowlingUser>("BowlingUser");
		bowlingUser.bowlingControlsGO = Obj("bowlingControls", bowlingUser.transform, typeof(CanvasGroup), typeof(HideByAlpha));
		bowlingUser.bowlingControlsGO.SetActive(false);
		bowlingUser.ballUI = Add<BallUI3d>("BallUI3d").gameObject;
		Add<SpecialBallPanel>("SpecialBallPanel");
		Add<BatsmanMoveControlPannel>("BatsmanMoveControlPannel");
		BallInformationHolder ballInfo = Add<BallInformationHolder>("Ball");
		GameObject ball = ballInfo.gameObject;
		ball.AddComponent<BallDeliverer>().ball = ball.transform;
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<RecordElement>();
		ball.AddComponent<SphereCollider>().size = Vector3.one * 0.07f;
		ball.tag = "ball";
		ballInfo.tempBallParentForTween = new GameObject("tempBallParentForTween").transform;
		// The hit's force by the swipe's timing error (0 on time, 1 at the limit), by difficulty;
		// a throw's time and height by its length.
		ballInfo.hitTimingEASY = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0.6f));
		ballInfo.hitTimingMEDIUM = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0.4f));
		ballInfo.hitTimingHARD = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0.2f));
		ballInfo.timeReqVsDistanceOfThrow = new AnimationCurve(new Keyframe(0, 0.3f), new Keyframe(70, 2f));
		ballInfo.heightVsDistanceOfThrow = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(70, 8f));
		GameObject ground = Add<BoxCollider>("Ground").gameObject;
		ground.GetComponent<BoxCollider>().size = new Vector3(400, 1, 400);
		ground.transform.position = new Vector3(0, -0.5f, 0);
		ground.tag = "ground";
		Add<BallDustParticle>("BallDustParticle");
		Add<Swipe>("Swipe").gameObject.AddComponent<GUIText>();
		WicketKeeperManager keeper = Add<WicketKeeperManager>("WicketKeeperManager");
		keeper.keperPosition = Point(keeper.transform, "keperPosition", new Vector3(0, 0, 12.5f));
		keeper.keeperTrigger = Point(keeper.transform, "keeperTrigger", new Vector3(0, 0, 11));
		BoxCollider stumps = Add<WicketCollider>("WicketCollider").gameObject.AddComponent<BoxCollider>();
		stumps.isTrigger = true;
		stumps.size = new Vector3(0.23f, 0.71f, 0.05f);
		stumps.transform.position = new Vector3(0, 0.355f, 10);
		Umpire umpire = Add<Umpire>("Umpire");
		umpire.BeginningCamera = beginningCamera;
		// The umpire's figure: his head turns to follow the ball.
		umpire.animator = Obj("UmpireFigure", umpire.transform, typeof(Animator), typeof(HeadTowardsBall)).GetComponent<Animator>();
		umpire.animator.GetComponent<HeadTowardsBall>().headJoint = Obj("head", umpire.animator.transform, typeof(LateUpdateJointTransform)).GetComponent<LateUpdateJointTransform>();
		umpire.animator.GetComponent<HeadTowardsBall>().headJoint.transform.localPosition = new Vector3(0, 1.7f, 0);
		Add<UmpireDecisionPops>("UmpireDecisionPops");
		Summary(Add<MatchSummary>("MatchSummary"));
		Summary(Add<InningSummary>("InningSummary"));
		Stadium stadium = Add<Stadium>("Stadium");
		stadium.StadiumBoundaryRadius = 70f;
		stadium.boundaryCenterTransform = stadium.transform;
		Add<StadiumScoreBoard>("StadiumScoreBoard");
		Add<StadiumBanners>("StadiumBanners").bannerMaterials = new[] { new Material(Shader.Find("banner0")), new Material(Shader.Find("banner1")),
			new Material(Shader.Find("banner2")), new Material(Shader.Find("banner3")), new Material(Shader.Find("banner4")) };
		CamManager cams = Add<CamManager>("CamManager");
		MainCameraAnimation mainCamera = Add<MainCameraAnimation>("MainCamera");
		mainCamera.gameObject.AddComponent<Camera>();
		mainCamera.gameObject.AddComponent<Animator>();
		cams.gamePlayCam = mainCamera.transform;
		// The gameplay camera's poses behind the bowler, far back and for the fastest bowlers nearer.
		mainCamera.normalT = Point(cams.transform, "normalT", new Vector3(0, 21.4f, -100.5f));
		mainCamera.normalT.rotation = Quaternion.Euler(10.075f, 0, 0);
		mainCamera.sFastT = Point(cams.transform, "sFastT", new Vector3(0, 8.9406f, -63.9f));
		mainCamera.sFastT.rotation = Quaternion.Euler(7.5636f, 0, 0);
		cams.umpireCam = Obj("umpireCam", cams.transform, typeof(Camera), typeof(Animator), typeof(UmpireCamAnimation)).transform;
		cams.umpireCam.gameObject.SetActive(false);
		// The cameras that follow a hit ball, each off until the game switches to it.
		cams.leftCam = FollowCam(cams.transform, "leftCam", new Vector3(-20, 6, 0));
		cams.rightCam = FollowCam(cams.transform, "rightCam", new Vector3(20, 6, 0));
		cams.forwardLeftCam = FollowCam(cams.transform, "forwardLeftCam", new Vector3(-10, 6, 15));
		cams.forwardRightCam = FollowCam(cams.transform, "forwardRightCam", new Vector3(10, 6, 15));
		cams.backLeftCam = FollowCam(cams.transform, "backLeftCam", new Vector3(-10, 6, -30));
		cams.backRightCam = FollowCam(cams.transform, "backRightCam", new Vector3(10, 6, -30));
		cams.forwardCam = Obj("forwardCam", cams.transform, typeof(Camera)).transform;
		cams.backwardCam = Obj("backwardCam", cams.transform, typeof(Camera)).transform;
		cams.forwardCam.gameObject.SetActive(false);
		cams.backwardCam.gameObject.SetActive(false);
		fielderCam fieldCam = Add<fielderCam>("fielderCam");
		fieldCam.viewPoints = Points(fieldCam.transform, "viewPoint", 3, new Vector3(-40, 8, 0), new Vector3(40, 0, 20));
		fieldCam.gameObject.AddComponent<Camera>();
		cams.fielderCamera = fieldCam.transform;
		Add<GaRef>("GaRef");
		InGameIAPElements iap = Add<InGameIAPElements>("InGameIAPElements");
		// The special shots bought in the store, shown while the user bats.
		iap.BattingPanel = Obj("BattingPanel", iap.transform, typeof(Animator), typeof(BattingPanel));
		iap.BattingPanel.SetActive(false);
		GameHUD hud = Add<GameHUD>("GameHUD");
		hud.dropBar = Obj("DropBar", hud.transform).AddComponent<DropBar>();
		FieldView radar = Add<FieldView>("FieldView");
		radar.radarRoot = Obj("radarRoot", radar.transform);
		radar.radarRoot.SetActive(false);
		radar.radarOrigin = Obj("radarOrigin", radar.radarRoot.transform);
		for (int i = 0; i < 16; i++) Obj("marker" + i, radar.radarOrigin.transform, typeof(RectTransform), typeof(Image));
		BatsmanInputProcessor batsmanInput = Add<BatsmanInputProcessor>("BatsmanInputProcessor");
		batsmanInput.runningCamera = Obj("RunningCamera", batsmanInput.transform, typeof(Camera), typeof(RunnerCamVisibility));
		ShotSelector shots = Add<ShotSelector>("ShotSelector");
		shots.allShots = new ShotBase[]
		{
			Shot<StraightDefensiveShot>(shots, 0, -1, 0.2f, 0, 3), Shot<DriveShot>(shots, -0.2f, -1, 0.7f, 5, 20), Shot<StraightDriveOnShot>(shots, 0.2f, -1, 0.7f, 5, 20),
			Shot<CoverDriveOffShot>(shots, -0.7f, -0.7f, 0.7f, 5, 20), Shot<OnDriveOnShot>(shots, 0.7f, -0.7f, 0.7f, 5, 20), Shot<SquareCutShot>(shots, -1, 0, 0.8f, 5, 15),
			Shot<PullShot>(shots, 1, 0, 0.8f, 10, 30), Shot<LateCutShot>(shots, -0.7f, 0.7f, 0.5f, 0, 10), Shot<LegGlanceShot>(shots, 0.7f, 0.7f, 0.5f, 0, 10),
			Shot<HookShot>(shots, 0.8f, 0.4f, 0.9f, 20, 35), Shot<SweepShot>(shots, 1, 0.3f, 0.7f, 0, 15)
		};
		// The power-up shots, off the swipe list: the batting panel plays them.
		shots.upperCutShot = Shot<UpperCutShot>(shots, -0.5f, 0.5f, 0.8f, 25, 40);
		shots.helicopterShot = Shot<HelicopterShot>(shots, 0.1f, -1, 1, 20, 35);
		shots.reverseShot = Shot<ReverseShot>(shots, -0.75f, 0.5f, 0.7f, 5, 20);
		shots.scoopShot = Shot<ScoopShot>(shots, 0.5f, 0.5f, 0.7f, 30, 45);
		BowlerSelectionCard bowlerCard = Add<BowlerSelectionCard>("BowlerSelectionCard");
		bowlerCard.playerSCItem = Cards<BowlerSelectionCardItem>(bowlerCard.transform, 6);
		bowlerCard.playerSCItem[0].selected = bowlerCard.playerSCItem[0].unSelected = new Color[6];
		BattingScorecard battingCard = Add<BattingScorecard>("BattingScorecard");
		battingCard.playerSCItem = Cards<BattingScoreCardItem>(battingCard.transform, 8);
		BowlingScoreCard bowlingCard = Add<BowlingScoreCard>("BowlingScoreCard");
		bowlingCard.playerSCItem = Cards<BowlingScoreCardItem>(bowlingCard.transform, 8);
		// The replay camera is off until a playback turns it on; it reads the recorder's game state.
		RecordManager recorder = Add<RecordManager>("RecordManager");
		ReplayCameraFolow replayCam = Obj("ReplayCamera", recorder.transform, typeof(Camera)).AddComponent<ReplayCameraFolow>();
		replayCam.gameStateRecorder = recorder.gameStateRecorder = recorder.gameObject.AddComponent<Animator>();
		recorder.recordCam = replayCam.gameObject;
		recorder.recordCam.SetActive(false);
		Add<CommentryAudio>("CommentryAudio").gameObject.AddComponent<AudioSource>();
		Add<CommentrySoundPack>("CommentrySoundPack").StadiumRoamWelcome = new[] { new MultiAudioClips { audioClip = new[] { new AudioClip(), new AudioClip(), new AudioClip() } } };
		Add<PauseMenu>("PauseMenu").gameObject.AddComponent<CanvasGroup>();
		Add<CrowdSoundModulator>("CrowdSoundModulator");
		TutorialManager tutorial = Add<TutorialManager>("TutorialManager");
		// The toggles that turn each step of the in-match tutorial off.
		foreach (string step in new[] { "StrafeInstructions", "HittingShots", "BouncePosition", "SpinSwing", "SpeedSelection", "RadarScreen" })
			Obj(step, tutorial.transform, typeof(Image), typeof(InGameTutToggleBtn)).GetComponent<InGameTutToggleBtn>().screenName = step;
		// The tutorial's hints, hidden until its steps show them.
		foreach (string hint in new[] { "bouncePositionSelectionInfo", "spinSwingSelectionInfo", "speedSelectionInfo", "batsmanStrafeInfo", "swipeToPlayShotInfo", "radarZoomInfo", "radarChangeInstruction" })
		{
			GameObject info = Obj(hint, tutorial.transform);
			info.SetActive(false);
			typeof(TutorialManager).GetField(hint).SetValue(tutorial, info);
		}
		Add<Prefences>("Prefences");
		Add<BallShadow>("BallShadow");
	}

	// Marks on the field: count points from a start, a step apart.
	static Transform[] Points(Transform parent, string name, int count, Vector3 start, Vector3 step)
	{
		Transform[] points = new Transform[count];
		for (int i = 0; i < count; i++) points[i] = Point(parent, name + i, start + step * i);
		return points;
	}

	// A camera that follows the ball from its side of the ground: the CamMover flag its name gives.
	static Transform FollowCam(Transform parent, string name, Vector3 position)
	{
		Transform cam = Point(parent, name, position);
		cam.gameObject.AddComponent<Camera>();
		typeof(CamMover).GetField("is" + char.ToUpper(name[0]) + name.Substring(1)).SetValue(cam.gameObject.AddComponent<CamMover>(), true);
		cam.gameObject.SetActive(false);
		return cam;
	}

	static Transform Point(Transform parent, string name, Vector3 position)
	{
		Transform t = Obj(name, parent).transform;
		t.position = position;
		return t;
	}

	// A field setting: nine fielding positions spread around the pitch at a distance, each with the id
	// a saved match finds it by.
	static void Arrangement(Transform parent, string name, float distance)
	{
		FieldArrangement arrangement = Obj(name, parent).AddComponent<FieldArrangement>();
		arrangement.arrangementName = name;
		for (int i = 0; i < 9; i++)
		{
			float angle = (i * 40f + 20f) * Mathf.Deg2Rad;
			Obj("position" + i, arrangement.transform, typeof(UIDSystem)).AddComponent<FieldPosition>().transform.position = new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle)) * distance;
		}
	}

	// A batting shot and the swipe it answers, for a right-hander: x across the screen, y up it, as
	// the ball goes on the ground (x to the leg side, y away from the bowler). Its cube is where the
	// bat meets the ball, off the stumps' line as the shot plays to the off or the leg side; its force
	// and rise are the hit's.
	static ShotBase Shot<T>(ShotSelector selector, float x, float y, float force, float minElevation, float maxElevation) where T : ShotBase
	{
		T shot = Obj(typeof(T).Name, selector.transform).AddComponent<T>();
		shot.shotName = typeof(T).Name;
		shot.shotSwipeDirection = new Vector3(x, y, 0);
		shot.cube = Point(shot.transform, "cube", new Vector3(-0.3f + 0.4f * x, 0.6f, 7.5f));
		shot.allowedDeltaXDeviation = 0.6f;
		shot.maxForce = force;
		shot.minElevation = minElevation;
		shot.maxElevation = maxElevation;
		return shot;
	}

	// A summary screen: its animator, and three texts in each of its lists (the three best players).
	static void Summary(MonoBehaviour screen)
	{
		screen.gameObject.AddComponent<Animator>();
		foreach (FieldInfo f in screen.GetType().GetFields())
			if (f.FieldType == typeof(Text[])) f.SetValue(screen, Texts(screen.transform, 3));
	}

	static Text[] Texts(Transform parent, int count)
	{
		Text[] texts = new Text[count];
		for (int i = 0; i < count; i++) texts[i] = Obj("text" + i, parent).AddComponent<Text>();
		return texts;
	}

	// Rows of a list on screen, each with its texts as children.
	static T[] Rows<T>(Transform list, int count, int texts) where T : Component
	{
		T[] rows = new T[count];
		for (int i = 0; i < count; i++)
		{
			GameObject row = Obj(typeof(T).Name + i, list, typeof(RectTransform), typeof(Image));
			for (int j = 0; j < texts; j++) Obj("text" + j, row.transform, typeof(RectTransform), typeof(Text));
			rows[i] = row.AddComponent<T>();
		}
		return rows;
	}

	// The eleven rows of a card: the first made here with its texts, the others copied by the card.
	static T[] Cards<T>(Transform card, int texts) where T : Component
	{
		GameObject row = Obj(typeof(T).Name, card, typeof(RectTransform), typeof(Image));
		for (int i = 0; i < texts; i++) Obj("text" + i, row.transform, typeof(RectTransform), typeof(Text));
		T[] rows = new T[11];
		rows[0] = row.AddComponent<T>();
		return rows;
	}

}
