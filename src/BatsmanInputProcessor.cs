/*
 * Drives the batsman during a running match. While the bowler runs in or the ball is delivered, it
 * turns a user swipe, a pending special shot or a generated AI swipe into a shot through
 * ShotSelector, and applies strafe presses from the move panel. Once the ball is hit or returning,
 * it shows the run controls and, for AI batting, requests runs through BattingManager. All of this
 * work runs in BatsmanStrokeSelectionUpdate, since this class has no per-frame Update of its own.
 */
using UnityEngine;

public class BatsmanInputProcessor : MonoBehaviour {

	ShotSelector ss;
	public static BatsmanInputProcessor bip;

	public Animator batsmanAnimator;

	public bool isSpecialShotAvailable;
	public ShotBase specialShot;
	public bool userSpecialShotSelected;

	//run button
	bool pressedRunButton = false;
	float accum;
	public GameObject runButton;
	public GameObject cancelRunButton;
	public GameObject runningCamera;

	public bool isRunningAIOn;

	// Use this for initialization
	void Start () {
	}

	public BallChar lastBallForWhichSwipeWasGenerated;

	void Awake () {
		bip = this;
		hideRunAndCancelRunButtons ();
	}


	bool takeRun = true;
	public bool canRunButtonFunction = true;


	/// <summary>
	/// Does nothing unless the game state is MatchRunning; every check reads the current innings
	/// state fresh on each call.
	/// </summary>
	public void BatsmanStrokeSelectionUpdate(){

		if(GameManager.gm.currentState == GameState.MatchRunning){
			if(Match.mmd.currentInnings.inningStates == InningStates.bowlerRuning || Match.mmd.currentInnings.inningStates == InningStates.ballDelivered){
				// The animator is read again on every call, so a new current batsman is picked up
				// without extra setup.
				batsmanAnimator = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

				if(Match.mmd.currentInnings.isAIBatting){
					AIBatting();
				}else{
					
					//To show Line Shapes For Swipe thing
					if(Match.mmd.currentInnings.inningStates == InningStates.ballDelivered){
						TutorialManager.instance.ballTravellingOnPitch();

					}

					// A user swipe is accepted only once per ball. userSwipeAccepted on that
					// ball's BallChar is set before the shot is chosen, so later swipes on the
					// same ball are ignored. This path is skipped while a special shot is pending.
					if(Swipe.isSwipeAvailable && !isSpecialShotAvailable
					   && Match.mmd.currentInnings.inningStates == InningStates.ballDelivered && !BallInformationHolder.ballInfo.ballchar.userSwipeAccepted){
						MyDebug.log("Swipe Available",this);
						BallChar bc = BallInformationHolder.ballInfo.ballchar;
						bc.userSwipeAccepted = true;
						Vector3 ballPositionWhenSwiped = BallInformationHolder.ballInfo.myTransform.position;
						float ballLocationTime = BallDeliverer.bd.timeInFlightSinceBowled;
						BallInformationHolder.ballInfo.ballPositionWhenSwiped = BallInformationHolder.ballInfo.transform.position;
						
						TutorialManager.instance.hideSwipeToPlayShot();

						if(ShotSelector.ss.isAvailableThenSelectShotAndHit(Swipe.swipeGesture,bc,batsmanAnimator)){
						}

						InGameIAPElements.instance.showBattingPanel = false;
						
					}

					// A pending special shot fires as soon as the ball is delivered. It takes the
					// same once-per-ball flag and clears isSpecialShotAvailable, so it is played
					// only once.
					if(isSpecialShotAvailable && Match.mmd.currentInnings.inningStates == InningStates.ballDelivered && !BallInformationHolder.ballInfo.ballchar.userSwipeAccepted){
						BallChar bc = BallInformationHolder.ballInfo.ballchar;
						bc.userSwipeAccepted = true;

						userSpecialShotSelected = true;
						isSpecialShotAvailable = false;
						ShotSelector.ss.hitSpecialShot(specialShot);
						BatsmanMoveControlPannel.bmc.hideStrafeControls();

						InGameIAPElements.instance.showBattingPanel = false;
					}
				}

				//For Batsman MoveControlPannel
				BatsmanMoveControlPannel.bmc.gameObject.SetActive(true);

				// moveToInt is the net count of strafe presses, positive for the left button. Each
				// unit moves the batsman 0.15 toward -x, so 2 moves him 0.3.
				if(BatsmanMoveControlPannel.bmc.moveToInt!=0){
					batsmanAnimator.SetTrigger("BT_IsStaffingTrigger");
					Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position -= Vector3.right * BatsmanMoveControlPannel.bmc.moveToInt*0.15f;
					Vector3 staffed = Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position;
					// For a left-hander, x is negated before it is stored in battingPosition,
					// following the same x mirroring that ActualBattingAdjustmant applies.
					staffed.x  = Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded ? staffed.x : -staffed.x;
					BattingManager.bm.battingPosition.position = staffed;
					// Cleared so that each press is applied on one frame only.
					BatsmanMoveControlPannel.bmc.moveToInt = 0;
				}
				

				
				batsmanAnimator.SetBool("IsBatsmanBool",true);
				batsmanAnimator.SetBool("IsRightHandedBatsman",Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded);
				
			}
			if(Match.mmd.currentInnings.inningStates == InningStates.ballHitTravelling || Match.mmd.currentInnings.inningStates == InningStates.ballReturningBack){


				// Batsman animation runs 30% faster while the hit ball travels or returns.
				batsmanAnimator.speed = 1.3f;

				showRunAndCancelRunButtons();

				if(Match.mmd.currentInnings.isAIBatting){
					runningAIUpdate();
				}

			}else{
				// Every other state, including the delivery states above, hides the run controls
				// and resets the AI run counters.
				hideRunAndCancelRunButtons();
			}
		}
	}

	void runningAIUpdate(){

		if(isRunningAIOn){

			// The AI runs only once the ball is more than 30 units from the origin and no catch is
			// possible. pressedRunButton makes the first run request happen once.
			if (BallInformationHolder.ballInfo.transform.position.magnitude > 30f && !FieldManager.fm.canBeCatched) {
				
				if (!pressedRunButton) {
					runBtn ();
					pressedRunButton = true;
				}

				if (pressedRunButton) {

					if (!BattingManager.bm.takingRun) {
						// accum grows only while BattingManager reports no run in progress, which
						// is the gap after the first run finishes.
						accum += Time.deltaTime;
						// Once the first run is done, waits 0.2 s and then sets accum to 4 so a
						// second run is requested only once a ball; hideRunAndCancelRunButtons
						// resets accum for the next ball.
						if (accum > 0.2f & accum < 2.0f) {
							accum = 4.0f;
							runBtn ();
						}


					}
				}

			} 
		}
	}
	//For Batsman Running
	
	public void runBtn(){
		// canRunButtonFunction gates every run command and is set again in
		// changeStateToBowlerRunning. A multiplier of 1 is a normal-speed run.
		if(canRunButtonFunction){
			BattingManager.bm.takeRun(1);
			runningCamera.SetActive(true);
			if(!Match.mmd.currentInnings.isAIBatting){
				cancelRunButton.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Requires at least one speed boost in stock. The 1.7 multiplier exceeds the 1.1 threshold in
	/// BattingManager.takeRun, which spends the boost.
	/// </summary>
	public void runBtn2x(){
		if(canRunButtonFunction && InventoryData.instance.twoX_Speed_Boost >0){
			BattingManager.bm.takeRun(1.7f);
			runningCamera.SetActive(true);
			if(!Match.mmd.currentInnings.isAIBatting){
				cancelRunButton.SetActive(true);
			}
		}
	}
	
	public void cancelRunBtn(){
		if(canRunButtonFunction){
			BattingManager.bm.cancelRun();
		}
	}


	public void showRunAndCancelRunButtons(){
		//UI Related Calls
		if(!Match.mmd.currentInnings.isAIBatting){
			InGameIAPElements.instance.showRunPanel = true;
		}

		// Turns on runningAIUpdate; it stays on only while the ball is hit and travelling or
		// returning.
		isRunningAIOn = true;
	}
	
	/// <summary>
	/// Clears pressedRunButton and accum so the AI can run again on the next ball.
	/// </summary>
	public void hideRunAndCancelRunButtons(){
		InGameIAPElements.instance.showRunPanel = false;

		//UI Related Calls
		cancelRunButton.SetActive (false);
		runningCamera.SetActive(false);

		isRunningAIOn = false;
		pressedRunButton = false;
		accum = 0;
	}
	
	/// <summary>
	/// Returns the batsman animator to Ready and re-enables the run commands for the next delivery.
	/// </summary>
	public void changeStateToBowlerRunning(){
		Match.mmd.currentInnings.battingTeam.currentBatsman.animator.SetTrigger("Ready");
		canRunButtonFunction = true;
	}


	void AIBatting(){


		// Fires once the ball's z passes 14 units short of the batsman's z; with the batsman at z
		// = 10, that is ball z > -4. lastBallForWhichSwipeWasGenerated limits this to one swipe
		// per ball.
		if(BallInformationHolder.ballInfo.myTransform.position.z > Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.z -14f
		   && lastBallForWhichSwipeWasGenerated!=BallInformationHolder.ballInfo.ballchar){
			lastBallForWhichSwipeWasGenerated = BallInformationHolder.ballInfo.ballchar;
			MyDebug.log("AI Swipe Available",this);
			BallChar bc = BallInformationHolder.ballInfo.ballchar;
			Vector3 ballPositionWhenSwiped = BallInformationHolder.ballInfo.myTransform.position;
			float ballLocationTime = BallDeliverer.bd.timeInFlightSinceBowled;
			// A fixed swipe position is recorded for AI shots instead of the ball's real position.
			BallInformationHolder.ballInfo.ballPositionWhenSwiped = new Vector3(0,0,3);

			SwipeGesture sg = new SwipeGesture();
			sg.direction = MyMath.setZ(Random.rotation.eulerAngles,0).normalized*2;
			sg.direction = sg.direction + Vector3.right * (BallDeliverer.bd.finalBallPosition.position.x - Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.x >0?1:-1)*Random.Range(1f,2f);

			// The direction finally used is v. Its x is the ball's final x offset from the batsman
			// plus up to 0.25 of jitter. Its y comes from an integer random pick, and any negative
			// pick becomes -1, because the integer Random.Range(1,2) always returns 1.
			Vector3 v = new Vector3();
			v.y = Random.Range(1,-3);
			v.y = v.y<0 ? -1* Random.Range(1,2) : v.y;
			v.x = BallDeliverer.bd.finalBallPosition.position.x - Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.x;
			v.x = v.x + Random.Range(-0.25f,0.25f);

			sg.direction = v;

			if(ShotSelector.ss.isAvailableThenSelectShotAndHit(sg,bc,batsmanAnimator)){
			}
		}

	}
}
