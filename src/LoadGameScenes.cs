/*
 * Drives the in-match overlay screens. Start resolves both team flags, registers the static
 * instance, sends the playing-screen notifications and picks random pitch and weather sprites.
 * Each load method fills its panel's text, then sets the animator integer gameAnimCount to start
 * that panel's animation. Each matching Gone method sets its cutscene's cutSceneEnded and sets
 * another gameAnimCount value. Update2 times the runner and partnership panels and the pop-up
 * flag, but only when some caller invokes it.
 */
using UnityEngine;
using UnityEngine.UI;

using NeocortexData;

public class LoadGameScenes : MonoBehaviour {


	/// <summary>
	/// Assigned in Start, after the flag lookup, so it stays unset until this object's Start has
	/// run.
	/// </summary>
	public static LoadGameScenes instance;
		
	public GameObject myanimator,bgSound;
	public bool pitchReportScreen,strikerStatsScreen,
	runnerStatsScreen,bowlerStatsScreen,
	partnershipScreen;
	public int pitchCount;
	public int stadiumCount;
	public int weatherCount;
	public Sprite pitchT1,pitchT2,pitchT3;
	public Sprite weatherT1,weatherT2,weatherT3;

	public GameObject pitchType;
	public GameObject stadiumType;
	public GameObject weatherType;
	public int pitchCounter,weatherCounter;
	
	/// <summary>
	/// Seconds accumulated by Update2, which advances only the runner and partnership counters.
	/// </summary>
	public float pitchScreenCounter,
	strikerStatsScreenCounter,
	runnerStatsScreenCounter,
	bowlerStatsScreenCounter,
	partnershipScreenCounter;
		
	public string strikerName,runnerName,bowlerName,
	partnerLeftName,partnerRightName,
	partnershipTotal,PartnershipBalls,partLeftScore,
	partRightScore,strikerType,runnerType,bowlerType;
		
	public GameObject strikerNameText,runnerNameText,
	bowlerNameText,strikerTypeText,
	runnerTypeText,bowlerTypeText,
	battingTeamSheet,bowlingTeamSheet,
	strikerStats,runnerStats,bowlerStats;
	
	public GameObject oppoContryName,oppoContryRuns,
	oppoContryOvers,yourTarget,yourOvers,targetTextLeft,
	targetTextRight,yourTeamName;
	
	public string oppoContryNameString,oppoContryRunsString,
	oppoContryOversString,yourTargetString,yourOversString,oppoConNameSmalStr_,yourConNameSmalStr_,
	target1Left,target2Right,yourTeamNameStr;

	public Image yourTeamFlag;
	
	public GameObject oppoConNameSmall,yourConNameSmall,
	playerTeamFlag,
	opponentTeamFlag;

	
	public GameObject 	strikerStat,
	runnerStat,
	bowlerStat,
	partnershipStats;

	
	public bool showPopUpCalled;
	/// <summary>
	/// Grows while showPopUpCalled is true and is reset with it once it passes 5 seconds.
	/// </summary>
	float showPopUpsCount;
	// Use this for initialization

	void Start () {
		Umpire.ump.Deserialise();
		
		// Teams are matched by teamName and the loop never breaks, so the last team with a
		// matching name supplies the flag. With no match, the match team's flag is left as it was.
		foreach( Team t in AllTeamData.atd.allTeams ){
			if( t.teamName == Match.mmd.yourTeam.teamName ){
				Match.mmd.yourTeam.flag = t.flag;
			}if( t.teamName == Match.mmd.opponentTeam.teamName ){
				Match.mmd.opponentTeam.flag = t.flag;
			}
		}



		instance = this;
		Neocortex.onPlayingG(Neocortex.AdPlacement.PlayingGame);
		GaRef.o.PlayingScreen();
		showPopUpCalled  = false;
		runnerStat.SetActive(false);
		partnershipStats.SetActive(false);
		battingTeamSheet.SetActive(false);
		bowlingTeamSheet.SetActive(false);
		runnerStats.SetActive(false);
		pitchReportScreen = false;
		
		// Random.Range with ints excludes the upper bound, so this yields 0, 1 or 2.
		pitchCount = Random.Range(0,3);
		// The three branches cover every value Random.Range(0,3) can return, so a sprite is always
		// assigned.
		if(pitchCount == 0){
			pitchType.GetComponent<Image>().sprite = pitchT1;

		}else if(pitchCount == 1){
			pitchType.GetComponent<Image>().sprite = pitchT2;

		}else if(pitchCount == 2){
			pitchType.GetComponent<Image>().sprite = pitchT3;

		}

			// Same int range as the pitch roll: 0, 1 or 2.
			weatherCounter = Random.Range(0,3);
		if(weatherCounter == 0){
			weatherType.GetComponent<Image>().sprite = weatherT1;

		}else if(weatherCounter == 1){
			weatherType.GetComponent<Image>().sprite = weatherT2;

		}else if(weatherCounter == 2){
			weatherType.GetComponent<Image>().sprite = weatherT3;

		}
		
	}
	
	/// <summary>
	/// This is not a Unity message name, so it runs only when called. Calling it once per frame
	/// makes the counters real seconds. A mouse release sets a counter to 5, which passes the &gt;
	/// 4 check in the same call and closes the panel at once instead of after 4 seconds.
	/// </summary>
	public void Update2 () {





		if(runnerStatsScreen == true){
			runnerStatsScreenCounter += Time.deltaTime;
			
			if(Input.GetMouseButtonUp(0)){
				runnerStatsScreenCounter = 5;
			}
			
		}

		// Resetting both the flag and the counter lets the next loadRunnerstats time from zero.
		if(runnerStatsScreenCounter > 4 && runnerStatsScreen == true){
			CurrentRunnerStatsCutScene.instance.cutSceneEnded = true;
			runnerStatGone();
			runnerStatsScreen = false;
			runnerStatsScreenCounter = 0;
		}
		
		
		if(partnershipScreen == true){
			partnershipScreenCounter += Time.deltaTime;
			
			if(Input.GetMouseButtonUp(0)){
				partnershipScreenCounter = 5;
			}
			
		}
		
		if(partnershipScreenCounter > 4 && partnershipScreen == true){
			CurrentPartnerShipStatsCutscene.instance.cutSceneEnded = true;
			partnerShipStatGone();
			partnershipScreen = false;
			partnershipScreenCounter = 0;
		}


		if(showPopUpCalled){
			showPopUpsCount += Time.deltaTime;
		}
		// Clears the pop-up flag after just over 5 seconds. For example, at 25 frames per second
		// it clears on about the 126th call.
		if(showPopUpsCount > 5 && showPopUpCalled){
			showPopUpCalled = false;
			showPopUpsCount = 0;
		}
	}
	
	

	/***************target Screen*******************************/
	public void loadTargetScreen(){

		//load flags 
		playerTeamFlag.GetComponent<Image>().sprite = Match.mmd.yourTeam.smallFlag; 
		// The target screen uses smallFlag, while the batting squad screen uses the full flag.
		opponentTeamFlag.GetComponent<Image>().sprite = Match.mmd.opponentTeam.smallFlag;
		
		oppoContryNameString  = "" + Match.mmd.opponentTeam.fullName;
		
		 oppoConNameSmalStr_ = "" + Match.mmd.opponentTeam.teamName;
		yourConNameSmalStr_ = "" + Match.mmd.yourTeam.teamName;
			
		// With a target of 151, the opponent's runs show as 150 and your target shows as 151.
		oppoContryRunsString  = "" + (Match.mmd.target - 1);
		oppoContryOversString = "" + Match.mmd.noOfOvers;
		
		// Your shown target is the target itself, one more than the opponent's shown score.
		yourTargetString  = "" + Match.mmd.target;
		yourOversString   = "" + Match.mmd.noOfOvers;
		
		
		
		// Only the full opponent name is upper-cased; the short names are shown as stored.
		oppoContryName.GetComponent<Text>().text   = oppoContryNameString.ToUpper();
		oppoContryRuns.GetComponent<Text>().text   = oppoContryRunsString;
		oppoContryOvers.GetComponent<Text>().text  = oppoContryOversString;
		yourTarget.GetComponent<Text>().text       = yourTargetString;
		yourOvers.GetComponent<Text>().text        = yourOversString;
		
		
		oppoConNameSmall.GetComponent<Text>().text = oppoConNameSmalStr_;
		yourConNameSmall.GetComponent<Text>().text = yourConNameSmalStr_;
		
		// Set last, so the texts are already filled when the panel animation starts.
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",1);
	}
	
	public void targetScreenGone(){
		TargetCutScene.instance.cutSceneEnded = true;
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",8);
	}
	/***************target Screen*******************************/
	
	/*****************batting Squad Selection***************************/
	public void loadBattingSquadSelection(){
		
		yourTeamNameStr = "" + Match.mmd.yourTeam.fullName;
		yourTeamName.GetComponent<Text>().text = yourTeamNameStr;
		yourTeamFlag.sprite = Match.mmd.yourTeam.flag; 
			
		
		
		// Both score sheets are hidden before the three data assigners refresh. PlayerAssign's
		// refresh can switch on selectNextBatsmanFromNow.
		battingTeamSheet.SetActive(false);
		bowlingTeamSheet.SetActive(false);
		
		BattingSheetDataAssignment.instance.assignPlayerInfo();
		PlayerAssign.instance.assignPlayerInfo();
		BowlingStatsAssignment.instance.assignPlayerInfo();
	}
	
	public void battingSquadGone(){
		MyDebug.log("BattingSquardGoneBtn");
		
		Team battingTeam = Match.mmd.currentInnings.battingTeam;
		// The selection flags are recomputed from the innings state each time. The cutscene ends
		// only when both a current batsman and a runner are set; otherwise this call just updates
		// the flags.
		PlayerSelectionBtn.batsManSelected	= battingTeam.currentBatsman != null;
		PlayerSelectionBtn.RunnerSelected 	= battingTeam.runner != null;
		
		if ( PlayerSelectionBtn.batsManSelected && PlayerSelectionBtn.RunnerSelected ) {
			BatSelectionCutscene.instance.cutSceneEnded = true;
			BatSelectionCutscene.instance.setPanelGoing();
		}
	}
	
	public void BackToMenu(){
		// Loads the scene by name, so a scene named MainMenu must be in the build.
		Application.LoadLevel ("MainMenu");
	}
	/*****************batting Squad Selection***************************/
	
	/**************batting Details  1st*************************/
	public void loadbattingTeamSheet(){
		// The batting and bowling sheets share animator value 3, so the SetActive pair alone
		// decides which sheet appears.
		battingTeamSheet.SetActive(true);
		bowlingTeamSheet.SetActive(false);
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",3);
		
		BattingSheetDataAssignment.instance.assignPlayerInfo();
		PlayerAssign.instance.assignPlayerInfo();
		BowlingStatsAssignment.instance.assignPlayerInfo();
	}

	public void BattingSheetGone(){
		MyDebug.log("BattingSheetGone", this);
		BattingScoreCardCutScene.instance.cutSceneEnded = true;
		// The batting and bowling sheets also share the closing value 10.
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",10);
	}

	public void loadbowlingTeamSheet(){
		bowlingTeamSheet.SetActive(true);
		battingTeamSheet.SetActive(false);
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",3);
		
		BattingSheetDataAssignment.instance.assignPlayerInfo();
		PlayerAssign.instance.assignPlayerInfo();
		BowlingStatsAssignment.instance.assignPlayerInfo();
	}

	public void BowlingSheetGone(){
		BowlingScorecardCutScene.instance.cutSceneEnded = true;
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",10);
	}

	/*************************batting Details ************************/
	
	
	/************runner Stats**********************************/
	//runnerStats
	public void loadRunnerstats(){
		runnerStat.SetActive(true);
		partnershipStats.SetActive(false);
		// Starts Update2's auto-close timer for this panel.
		runnerStatsScreen = true;
		
		// Requires a non-null runner with info; a null runner throws here before any text is set.
		runnerName = Match.mmd.currentInnings.battingTeam.runner.info.name;
		if( Match.mmd.currentInnings.battingTeam.runner.info.isRightHanded ){
			runnerType ="Right Hand Batsman";
		}else{
			runnerType ="Left Hand Batsman";
		}
		
	
	
		runnerNameText.GetComponent<Text>().text = runnerName;
		runnerTypeText.GetComponent<Text>().text = runnerType;
		
		runnerStats.SetActive(true);
		
		// The runner and partnership panels share opening value 4 and closing value 11.
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",4);
	}

	public void runnerStatGone(){
		CurrentRunnerStatsCutScene.instance.cutSceneEnded = true;
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",11);	
	}
	/************Runner Stats**********************************/
	
	/****************PartnerShip Stats************************/
	
	public void loadPartnershipStats(){
		
		
		runnerStat.SetActive(false);
		bowlerStat.SetActive(false);
		
		partnershipStats.SetActive(true);
		// Only panel visibility and the timer flag change here; no partnership text fields are
		// written.
		partnershipScreen = true;
		
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",4);
	}

	public void partnerShipStatGone(){
		CurrentPartnerShipStatsCutscene.instance.cutSceneEnded = true;
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",11);
	}
	/******************partnership Stats *********************/
	
	/************pause Screen*********************************/
	public void loadpauseScreen(){
		// Unlike the other screens, opening the pause screen sets no animator value here; only
		// pauseGone sets one, 12.
		PauseMenu.pm.pauseBtn();
		

		Neocortex.onPauseMenuG(Neocortex.AdPlacement.PlayingGame);
		GaRef.o.PauseScreen ();

	}

	public void pauseGone(){
		PauseCutScene.instance.cutSceneEnded = true;
		myanimator.GetComponent<Animator>().SetInteger("gameAnimCount",12);
	}
	/************pause Screen*********************************/
	
}
