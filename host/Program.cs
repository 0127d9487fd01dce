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
using VoxelBusters.RuntimeSerialization;
using Object = UnityEngine.Object;

public static class Program
{
	public const float FrameTime = 1f / 25f;

	public static void Main()
	{
		Scenes.Start();
		RunUntil(() => Scenes.made.Contains("MainMenu"), 60f);
		// The player leaves the app at the main menu and comes back to it.
		Application.Pause(true);
		Application.Pause(false);
		PlayMenu();
		RunUntil(() => Scenes.made.Contains("GameSceneG"), 1f);
		PlayMatch();
		Application.Quit();
	}

	// The main menu's presses: Quick match, next opponent, overs, BATTING / FULL MATCH, play.
	public static void PlayMenu()
	{
		LoadGameMenu menu = LoadGameMenu.instance;
		menu.loadQuickMatch();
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
		}
		return done();
	}

	// The match as the player plays it: calls heads, bats when the toss is won.
	public static void PlayMatch()
	{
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
		Team batting = Match.mmd.currentInnings.battingTeam;
		Debug.Log("Host: batsmen " + batting.currentBatsman.info.fullName + " and " + batting.runner.info.fullName);
		// On to the bowler's run-up: the cards' Next buttons are pressed, a bowler is picked when the
		// user bowls, and the other cutscenes are tapped through.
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
			Tap();
		}
		Debug.Log("Host: " + Match.mmd.currentInnings.inningStates + ", " + Match.mmd.currentInnings.bowlingTeam.currentBowler.info.fullName
			+ " bowling, score " + GameHUD.instance.score.text + " in " + GameHUD.instance.overs.text);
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
		return player;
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
		GameObject ball = Add<BallInformationHolder>("Ball").gameObject;
		ball.AddComponent<BallDeliverer>().ball = ball.transform;
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<RecordElement>();
		ball.AddComponent<SphereCollider>();
		ball.tag = "ball";
		Add<BallDustParticle>("BallDustParticle");
		Add<Swipe>("Swipe").gameObject.AddComponent<GUIText>();
		WicketKeeperManager keeper = Add<WicketKeeperManager>("WicketKeeperManager");
		keeper.keperPosition = Point(keeper.transform, "keperPosition", new Vector3(0, 0, 12.5f));
		keeper.keeperTrigger = Point(keeper.transform, "keeperTrigger", new Vector3(0, 0, 11));
		Add<WicketCollider>("WicketCollider");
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
		cams.umpireCam = Obj("umpireCam", cams.transform, typeof(Camera), typeof(Animator)).transform;
		fielderCam fieldCam = Add<fielderCam>("fielderCam");
		fieldCam.viewPoints = Points(fieldCam.transform, "viewPoint", 3, new Vector3(-40, 8, 0), new Vector3(40, 0, 20));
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
			Shot<StraightDefensiveShot>(shots, 0, 1), Shot<DriveShot>(shots, 0.2f, 1), Shot<StraightDriveOnShot>(shots, -0.2f, 1),
			Shot<CoverDriveOffShot>(shots, 0.7f, 0.7f), Shot<OnDriveOnShot>(shots, -0.7f, 0.7f), Shot<SquareCutShot>(shots, 1, 0),
			Shot<PullShot>(shots, -1, 0), Shot<LateCutShot>(shots, 0.7f, -0.7f), Shot<LegGlanceShot>(shots, -0.7f, -0.7f),
			Shot<HookShot>(shots, -0.8f, 0.4f), Shot<SweepShot>(shots, -1, -0.3f), Shot<UpperCutShot>(shots, 0.8f, 0.4f),
			Shot<HelicopterShot>(shots, -0.3f, 1), Shot<ReverseShot>(shots, 1, -0.3f), Shot<ScoopShot>(shots, 0, -1)
		};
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
		Add<Prefences>("Prefences");
		Add<BallShadow>("BallShadow");
		// The power-up shots the batting panel plays.
		shots.helicopterShot = shots.GetComponentInChildren<HelicopterShot>(true);
		shots.reverseShot = shots.GetComponentInChildren<ReverseShot>(true);
		shots.scoopShot = shots.GetComponentInChildren<ScoopShot>(true);
		shots.upperCutShot = shots.GetComponentInChildren<UpperCutShot>(true);
	}

	// Marks on the field: count points from a start, a step apart.
	static Transform[] Points(Transform parent, string name, int count, Vector3 start, Vector3 step)
	{
		Transform[] points = new Transform[count];
		for (int i = 0; i < count; i++) points[i] = Point(parent, name + i, start + step * i);
		return points;
	}

	static Transform Point(Transform parent, string name, Vector3 position)
	{
		Transform t = Obj(name, parent).transform;
		t.position = position;
		return t;
	}

	// A field setting: nine fielding positions spread around the pitch at a distance.
	static void Arrangement(Transform parent, string name, float distance)
	{
		FieldArrangement arrangement = Obj(name, parent).AddComponent<FieldArrangement>();
		arrangement.arrangementName = name;
		for (int i = 0; i < 9; i++)
		{
			float angle = (i * 40f + 20f) * Mathf.Deg2Rad;
			Obj("position" + i, arrangement.transform).AddComponent<FieldPosition>().transform.position = new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle)) * distance;
		}
	}

	// A batting shot and the swipe it answers (x across the screen, y up it, for a right-hander).
	static ShotBase Shot<T>(ShotSelector selector, float x, float y) where T : ShotBase
	{
		T shot = Obj(typeof(T).Name, selector.transform).AddComponent<T>();
		shot.shotName = typeof(T).Name;
		shot.shotSwipeDirection = new Vector3(x, y, 0);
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
