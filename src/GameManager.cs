/*
 * Runs the game's top-level flow as a state machine over string states. Each frame, Update moves
 * from menu load through pre-match and toss to the first innings, then hands every frame to the
 * match. Nothing advances while a recording plays back or while queued cut scenes are showing.
 * States that queue a cut scene wait for its hasShownCutScene flag before moving on, then clear
 * it. GameState supplies the state strings, and GameMode the over options of each mode.
 */
using UnityEngine;



public class GameManager : MonoBehaviour {
	public static GameManager gm = null;

	string _currentState;

	public string currentState {
		get {
			return _currentState;
		}
		set {
			// Every change is logged with its old and new value; Update reads the backing field
			// directly.
			MyDebug.log (" <color=white>  State change: "+ _currentState +" > " + value + " </color> ");
			_currentState = value;
		}
	}

	/// <summary>
	/// Static, so the count is shared by all instances and goes up once per Start.
	/// </summary>
	public static int timesPlayedSincethisRun = 0;

	void Awake(){
		gm = this;
	}
	void Start () {
		currentState = GameState.MenuLoaded;		
		CrowdSoundModulator.csm.SetEnthusiasmTo (0.1f, 0.1f);
		timesPlayedSincethisRun ++;
	}

	void startMatch() {
		Match.mmd.startMatch();
		currentState = GameState.MatchRunning;
		Debug.Log ("settingActive");
		Umpire.ump.animator.gameObject.SetActive(true);
		Debug.Log ("settingActiveDone");
	}
	// Update is called once per frame
	void Update () {
		// The state machine and cut scenes pause while a recording plays back; with no
		// RecordManager they run normally.
		if (RecordManager.Instance == null || !RecordManager.Instance.isPlaying)
		{
			// Queued cut scenes take every frame until none remain, so state changes wait behind
			// them.
			if (CutSceneManager.csm.scenesAvailableToShow) { 
				CutSceneManager.csm.CutSceneManagerUpdate();
			}
			else {
				switch(_currentState){
				case GameState.MenuLoaded:
					{
						PlayerGOholder.pp.generatePlayers();
						// A stored Yes under ResumeMatchPossible skips the menu path and goes
						// straight to the first innings.
						if(PlayerPrefs.GetString("ResumeMatchPossible") != "Yes") {
							if(StadiumCutScene.instance.hasShownCutScene == false ){
								// add a event that let the queue of cutscenes to play before others
								CutSceneManager.csm.addCutScene(StadiumCutScene.instance);
							}
							changeState_MainMenu_PreMatch();
						}
						else {
							currentState = GameState.PreFirstInnings;
						}
						break;
					}
				case GameState.PreMatch:
					if(PlayerPrefs.GetString("ResumeMatchPossible") != "Yes") {
						currentState = GameState.Toss;
					}
					else {
						currentState = GameState.PreFirstInnings;
					}
					break;
				case GameState.Toss:
					// Chase target mode has no toss: the user is given the toss and bats first.
					if(Match.mmd.gameMode.mode == Mode.CHASETARGET) {
						MyDebug.log("Toss Screen :: Chase Target");
						Match.mmd.tossWon = true;
						Match.mmd.userBatsFirst = true;
						currentState = GameState.PreFirstInnings;
					}
					else if(Match.mmd.gameMode.mode == Mode.FULLGAME){
						MyDebug.log("Toss Screen :: Full Game");	
						// The first visit queues the toss scene and stays in Toss; once the scene
						// marks itself shown, the state moves on and the flag is cleared so the
						// scene shows again next match.
						if(TossCutScene.instance.hasShownCutScene == false) {
							CutSceneManager.csm.addCutScene(TossCutScene.instance);
						}
						else {
							currentState = GameState.PreFirstInnings;
							TossCutScene.instance.hasShownCutScene = false;
						}
					}
					break;
				case GameState.PreFirstInnings:
					if(Match.mmd.gameMode.mode == Mode.CHASETARGET){
						MyDebug.log("CHASETARGET mode");
						if(TargetCutScene.instance.hasShownCutScene == false && PlayerPrefs.GetString("ResumeMatchPossible") != "Yes") {
							if(Match.mmd.gameMode.mode == Mode.CHASETARGET  && PlayerPrefs.GetString("ResumeMatchPossible") != "Yes") {
								// set target and wickets lost.
								Match.mmd.target = (int)(Random.Range(6.0f,8.0f) * Match.mmd.noOfOvers);
								Match.mmd.wicketsLost = Random.Range(6,10);
							}
							else {
								Debug.Log("<color=green>Match has been resumed with older data</color>");
							}
							CutSceneManager.csm.addCutScene(TargetCutScene.instance);
						}
						else {
							startMatch();					
							TargetCutScene.instance.hasShownCutScene = false;
						}
					}
					else if (Match.mmd.gameMode.mode == Mode.FULLGAME){
						startMatch();
					}
					break;
				case GameState.MatchRunning:
                      Match.mmd.UpdateMatch();
					break;
				case GameState.BowlerReady:
					break;
				case GameState.BowlerRunning:
					break;
				case GameState.BowlerBowler:
					break;
				case GameState.BatsmanReactionComplete:
					break;
				case GameState.WicketKeeperTrigger:
					break;
				}
			}
		}
	}

	void changeState_MainMenu_PreMatch(){
		CrowdSoundModulator.csm.SetEnthusiasmTo (0.1f, 0.1f);
		StadiumCutScene.instance.hasShownCutScene = false;
		currentState = GameState.PreMatch;
	}
}

/// <summary>
/// Just a string generator for events.
/// </summary>
[System.Serializable]
public class GameState {
	public const string MenuLoaded 				="MenuLoaded-3";
	public const string PreMatch  				="PreMatch-2";
	public const string	Toss 					="Toss-1";
	public const string PreFirstInnings 		="PreFirstInnings0";
	public const string MatchRunning			="MatchRunning1";
	public const string BowlerReady				="BowlerReady2";
	public const string BowlerRunning			="BowlerRunning3";
	public const string BowlerBowler			="BowlerBowler4";
	public const string BatsmanReactionComplete	="BatsmanReactionComplete5";
	public const string WicketKeeperTrigger		="WicketKeeperTrigger6";

}

/// <summary>
/// data structure to store a gameMode
/// </summary>
[System.Serializable]
[VoxelBusters.RuntimeSerialization.RuntimeSerializable(null, true, false)]
public class GameMode {
	public string name;
	public int[] allowedOvers;
	public int defaultOverIndex;
	public Mode mode;
	public int[] maxOversPerBowler;
	public string difficulty;

	public GameMode(){
		
	}
	public GameMode(string name, int[] maxOversPerBowler, int[] allowedOvers, int defaultOverIndex, Mode mode) {
		this.name				=  name;
		this.maxOversPerBowler  =  maxOversPerBowler;
		this.allowedOvers		=  allowedOvers;
		this.defaultOverIndex   =  defaultOverIndex;
		this.mode				=  mode;
		difficulty				=  "EASY";
	}
	/// <summary>
	/// allowedOvers and maxOversPerBowler are parallel arrays, and defaultOverIndex picks from
	/// both: 50 overs with 10 per bowler here, 20 with 4 for t20, and 3 with 1 for quick.
	/// </summary>
	public static GameMode oneDay	 				= new GameMode("OneDay"	,new int[]{2,4,6,8,10}		,new int[]{10,20,30,40,50}	,4, Mode.CHASETARGET);
	public static GameMode t20	 					= new GameMode("T2o"	,new int[]{1,1,1,2,3,4}		,new int[]{1,2,5,10,15,20}	,5, Mode.CHASETARGET);
	public static GameMode quick	 				= new GameMode("Quick"	,new int[]{1,1,1,1,1}		,new int[]{1,2,3,4,5}		,2, Mode.CHASETARGET);
}
