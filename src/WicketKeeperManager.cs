/*
 * Runs the wicket keeper through one delivery, driven by the innings state name passed into
 * wicketKeeperUpdate each frame. Before the ball arrives it readies the keeper, strafes toward the
 * predicted line and triggers the catch. If the batsman misses, checkForWide judges the ball and
 * gettingBallWhenPlayerMisses holds it briefly before resetting. When the ball comes back,
 * changeStateTo sends the keeper to the stumping spot and catchingCode takes the ball, tries a
 * stumping or run out and may halt for a celebration whose timer wicketKeeperUpdate counts down;
 * flags and catchStep carry progress between frames.
 */
using UnityEngine;

public class WicketKeeperManager : MonoBehaviour {
	public Transform keperPosition, keeperTrigger;
	public static WicketKeeperManager wkm;
	public Player keeper;
	Innings innings;
	Team battingTeam;
	/// <summary>
	/// Set true when a catch finishes without stumping and again by resetVariables.
	/// </summary>
	public State caughtBall = new State();
	/// <summary>
	/// Set when an unstruck ball passes keeperTrigger; from then on the delivered state hands all
	/// work to gettingBallWhenPlayerMisses.
	/// </summary>
	bool playerMissedBall;

	/// <summary>
	/// Seconds since a missed ball was taken; -1 means no hold is in progress.
	/// </summary>
	float holdTime = -1;
	/// <summary>
	/// catchStep 0 means the catch has not been triggered, madeChild that the ball is parented to
	/// the hand, and tryStumping that a stump animation was requested.
	/// </summary>
	int catchStep;
	bool madeChild;
	bool tryStumping;
	bool testedStumpingNeed;
	public State stumping;
	public bool rotateToWicket;
	public float rotateToWicketAccum;
 /// <summary>
 /// Makes the stump result run only once, and lets catchingCode keep going after the ball has left
 /// the hand.
 /// </summary>
 public bool checkedIfStumpSuccessful;
 /// <summary>
 /// Set when a stumping puts someone out; it stops further catching and starts the celebration
 /// countdown.
 /// </summary>
 public bool catchingAndStumpingCompletedCanHaltForCelebration;
 /// <summary>
 /// Set to 5 by changeStateTo.
 /// </summary>
 float celebrationTimer;
 public void Awake () {
	 wkm = this;
	}
	// Use this for initialization
	void Start () {
	}


	/// <summary>
	/// The innings, keeper and batting team are read again on every call rather than kept from an
	/// earlier one.
	/// </summary>
	public void wicketKeeperUpdate( string currentState){

		innings = Match.mmd.currentInnings;
		keeper = innings.bowlingTeam.wicketKeeper;
		battingTeam = innings.battingTeam;

		if(currentState == "bowlerRuning_2"){
			playerMissedBall = false;
			// The keeper only moves to the ready pose from the standing idle state.
			if(keeper.animator.GetCurrentAnimatorStateInfo(0).IsName("WicketKeeper Machine.idleStanding")){
					keeper.animator.SetBool("WK_ready", true);
					keeper.animator.SetBool("WK_idle", false);
			}
			keeper.animator.SetBool("WK_Strafing",false);
			keeper.animator.SetFloat("WK_staffingPos",0);

		}else if (currentState == "balldelivered_3"){
			if (playerMissedBall){
					gettingBallWhenPlayerMisses();
					return;
			}
			// Works while the ball is still more than 5 units short of the keeper in z. The ball's
			// x at the keeper's z is predicted; an offset beyond 0.1 either way starts a strafe
			// toward it, otherwise once the ball is within 15 units the strafe stops and the catch
			// animation is triggered.
			if( keeper.transform.position.z - 5 > BallInformationHolder.ballInfo.transform.position.z){ // ball is close
					float x = BallDeliverer.bd.ballPositionAtZ(keeper.transform.position.z).x - keeper.transform.position.x;
					if (x > 0.1f || x < -0.1f){
							keeper.wkEnterStrafefTo(x); // first move close to the ball...
					}
					else if (keeper.transform.position.z - BallInformationHolder.ballInfo.transform.position.z < 15){ // ball is in front...
				 		keeper.animator.SetBool("WK_Strafing", false);
						keeper.animator.SetFloat("WK_staffingPos", 0);
						keeper.animator.SetBool("WK_CatchTrigger", true);
					}

			}
			// An unstruck ball past the trigger is a miss; the wide check runs only once because
			// playerMissedBall then diverts later calls.
			if(!BallInformationHolder.ballInfo.ballchar.isStruckByBat){
				if(BallInformationHolder.ballInfo.transform.position.z > keeperTrigger.position.z ){
							MyDebug.log("WicketKeeperManager: Batsman MISSED, ball not struck crossed KeeperTrigger ");
							checkForWide();
							playerMissedBall = true;
							keeper.animator.SetBool("WK_Strafing", false);
				}
			}
			else{}
		}

		else if (currentState == "ballHitTravelling_5"){
			// The ball was hit, so the keeper returns to idle and all stumping progress is cleared
			// before the return.
			keeper.animator.SetBool("WK_Strafing",false);
			keeper.animator.SetBool("WK_idle", true);
			keeper.animator.SetBool("WK_ready", false);
			keeper.animator.SetBool("WK_CatchTrigger", false);
			rotateToWicket = false;
			rotateToWicketAccum = 0;
			checkedIfStumpSuccessful = false;
			catchStep = 0;


		}else if(currentState == "ballReturningBack_6"){
      // Catching only starts once the ball is within 2 units on the ground plane.
      if(MyMath.DistanceXZ( BallInformationHolder.ballInfo.transform.position ,keeper.transform.position) < 2){
				Debug.Log("catchingCode");
        if(!catchingAndStumpingCompletedCanHaltForCelebration){
          catchingCode();
        }
			}

      // The timer starts at 5, so the first halted frame triggers the appeal, the bowler's
      // celebration and the clapping and drops the timer to 3; three seconds later the next
      // delivery begins.
      if(catchingAndStumpingCompletedCanHaltForCelebration){
        if(celebrationTimer >4){
          celebrationTimer = 3;
          keeper.animator.SetTrigger("WK_appeal");

          Match.mmd.currentInnings.bowlingTeam.currentBowler.animator.SetTrigger("BL_Celebration");
          FieldManager.fm.makeAllFieldersClap();
        }
        celebrationTimer -= Time.deltaTime;
        if(celebrationTimer < 0){
          Match.mmd.currentInnings.changeState_ballDelivered_BeginState();
        }
      }

		}

	}

	/// <summary>
	/// Staged by catchStep and flags. The first call triggers the catch. A later call snaps the ball into
	/// the keeper's hand. Following calls either stump, if both batsmen are beyond the batting
	/// crease, or release the ball and finish.
	/// </summary>
	public void catchingCode(){
		// Turns the keeper toward Vector3.back; the blend amount grows by 10 per second, so the
		// turn completes after about 0.1 seconds.
		if(rotateToWicket){
    	rotateToWicketAccum += Time.deltaTime*10;
      keeper.transform.rotation = Quaternion.Slerp(keeper.transform.rotation, Quaternion.LookRotation(Vector3.back), Mathf.Clamp01(rotateToWicketAccum));
    }
		// First call: triggers the catch and clears the per-catch flags.
		if(catchStep == 0){
      keeper.animator.SetBool("WK_CatchTrigger", true);
      tryStumping = false;
      madeChild = false;
      testedStumpingNeed = false;
			catchStep++;
			Debug.Log("i0");
		}

		else if( (Vector3.Distance(keeper.ballingHandPosition.position , BallInformationHolder.ballInfo.transform.position) < 6*Time.deltaTime )
			||	 checkedIfStumpSuccessful	){

				// The ball counts as reached when it is within 6 times the frame time of the hand,
				// about 0.1 at 60 frames per second. After the stump has been judged, this branch
				// keeps running whatever the distance.
				if (!madeChild){
					BallInformationHolder.ballInfo.transform.position = keeper.ballingHandPosition.position;
					BallInformationHolder.ballInfo.transform.parent = keeper.ballingHandPosition; // must be parenting early
					madeChild = true;
					Debug.Log("!madeChild");
					// Running is disabled once the keeper holds the ball.
					BatsmanInputProcessor.bip.canRunButtonFunction = false;
				}
				else {
							// Keeps the stump trigger below from firing again on the same call
							// that starts the stumping.
							bool startedStumpingNow = false;
							if(!tryStumping){
								if(!(Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.z > StdPositions.s.battingCrease.position.z))
								{
									if(!(Match.mmd.currentInnings.battingTeam.runner.transform.position.z > StdPositions.s.battingCrease.position.z)){
										Debug.Log("!tryStumping");
										tryStumping = true; // start up the stump animation...
										keeper.animator.SetTrigger("WK_StumpTrigger");
										rotateToWicket = true;
										startedStumpingNow = true;
									}
								}
							}
							if(keeper.animator.GetCurrentAnimatorStateInfo(0).IsName("WicketKeeper Machine.WKCatchToStump")){
							// With no stumping attempt, once the catch-to-stump animation is 70%
							// through, the ball is released, the keeper idles and the next
							// delivery begins.
							if (keeper.animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.7f && !tryStumping) {
									catchStep = 0; tryStumping = false; madeChild = false; testedStumpingNeed = false;
									MyDebug.log("AnimationEnded Finishing. DintStump");
									BallInformationHolder.ballInfo.transform.parent = null;
									keeper.animator.SetBool("WK_idle", true);
									keeper.animator.SetBool("WK_ready", false);
									keeper.animator.SetBool("WK_CatchTrigger", false);
									caughtBall.b = true;
									Match.mmd.currentInnings.changeState_ballDelivered_BeginState();
									Debug.Log("!BBBBB");
							}
						}
							// Fires the stump trigger again on later calls while still in the
							// catch-to-stump animation.
							if(keeper.animator.GetCurrentAnimatorStateInfo(0).IsName("WicketKeeper Machine.WKCatchToStump")
							&& tryStumping && !startedStumpingNow) {

								tryStumping = true; // start up the stump animation...
								keeper.animator.SetTrigger("WK_StumpTrigger");
								rotateToWicket = true;
								Debug.Log("wefBBBB");
								}
								if(keeper.animator.GetCurrentAnimatorStateInfo(0).IsName("WicketKeeper Machine.WKStump")){

									// Past 30% of the stump animation the result is judged once:
									// the ball is freed and pushed at the batting wicket with an
									// impulse of 10.
									if(keeper.animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.3f && tryStumping){
										Debug.Log("THIS HERE");
									 if(!checkedIfStumpSuccessful){
										Debug.Log("tryStumping");
										checkedIfStumpSuccessful = true;
										MyDebug.log("AnimationEnded Finishing. DidStump");
										BallInformationHolder.ballInfo.transform.parent = null;
										BallInformationHolder.ballInfo.setAsFreeFlowingRigidBody();
						        BallInformationHolder.ballInfo.GetComponent<Rigidbody>().AddForce((StdPositions.s.battingWicket.position - BallInformationHolder.ballInfo.transform.position).normalized*10,ForceMode.Impulse);
										keeper.animator.SetBool("WK_idle", true);
										keeper.animator.SetBool("WK_ready", false);
										keeper.animator.SetBool("WK_CatchTrigger", false);

										// A run out needs both the striker and the runner below
										// the crease z. The batsman given out is picked by
										// comparing their distances from the crease: when the
										// striker is farther, the runner is out, otherwise the
										// striker.
										if (Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.z < StdPositions.s.battingCrease.position.z){
													if(Match.mmd.currentInnings.battingTeam.runner.transform.position.z < StdPositions.s.battingCrease.position.z){
															BallInformationHolder.ballInfo.ballchar.isWicket = true;
																SfxPlayer.sp.playSound(SfxClips.sp.commGoneRunOut);
																CommentryAudio.ca.BattingRunOut();
																StadiumBanners.instance.assignMat(1);
																BallInformationHolder.ballInfo.ballchar.outType = OUT_TYPE.RUNOUT;
																SfxPlayer.sp.playSound(SfxClips.sp.Drums[0],0.6f);
																StadiumBanners.instance.assignMat(4);
																if(Vector3.Distance(Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position, StdPositions.s.battingCrease.position) >
																	Vector3.Distance(Match.mmd.currentInnings.battingTeam.runner.transform.position, StdPositions.s.battingCrease.position)){

																	// runner was above the crease at the moment of action
                                    Match.mmd.currentInnings.battingTeam.runner.isOut =true;
                                    Match.mmd.currentInnings.battingTeam.runner.deliveryWhichGotUOut = BallInformationHolder.ballInfo.ballchar;
                                    WicketCollider.wcl.wickets.SetTrigger("WicketBreakCenter");
																	Debug.Log("FFFF");
																}
																else{
																	Match.mmd.currentInnings.battingTeam.currentBatsman.isOut =true;
																	Match.mmd.currentInnings.battingTeam.currentBatsman.deliveryWhichGotUOut = BallInformationHolder.ballInfo.ballchar;
																	Debug.Log("GGGGG");
																	WicketCollider.wcl.wickets.SetTrigger("WicketBreakCenter");
																}
													}
													else{
													}
										}
									}

									// Past half of the stump animation: the keeper halts for a
									// celebration if anyone is out, otherwise the next delivery
									// begins.
									if (keeper.animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.5f ){
											resetVariables();
                      if(Match.mmd.currentInnings.battingTeam.runner.isOut || Match.mmd.currentInnings.battingTeam.currentBatsman.isOut){
                          catchingAndStumpingCompletedCanHaltForCelebration = true;
                      }else {
											Match.mmd.currentInnings.changeState_ballDelivered_BeginState();
                    }
											Debug.Log("HHHH");
										}
									}
							}
						}
			}
		else{ // ball far off
			// Ends with the ball at the hand position, so the next call finds it within reach.
			BallInformationHolder.ballInfo.transform.position += (keeper.ballingHandPosition.position - BallInformationHolder.ballInfo.transform.position).normalized*20*Time.deltaTime;
			BallInformationHolder.ballInfo.transform.position = keeper.ballingHandPosition.position;
		}
	}
	/// <summary>
	/// Also marks the ball as caught; rotateToWicket and checkedIfStumpSuccessful are left for the
	/// hit-travelling state to clear.
	/// </summary>
	public void resetVariables(){
			catchStep = 0; caughtBall.b = true; madeChild = false; tryStumping = false; testedStumpingNeed = false;
	}
	/// <summary>
	/// Holds a missed ball with the keeper. It moves toward the hand at 5 units per second, or
	/// stays put if one more step would overshoot, and it is kept hidden. After 1.5 seconds it is
	/// shown again and the next delivery begins; if the ball took a wicket the hold lasts 3 seconds
	/// instead. holdTime goes back to -1 so the next miss counts from 0.
	/// </summary>
	public void gettingBallWhenPlayerMisses(){
		if (holdTime < 0){holdTime = 0;} // track "holdTime"
		holdTime+=Time.deltaTime;

		Vector3 toHand = (keeper.ballingHandPosition.position - BallInformationHolder.ballInfo.transform.position);
		Vector3 progress = toHand.normalized * 5 * Time.deltaTime;
    if(progress.magnitude > (toHand).magnitude){
  			BallInformationHolder.ballInfo.transform.position = BallInformationHolder.ballInfo.transform.position;
      }else{
      BallInformationHolder.ballInfo.transform.position += progress;
    }

		BallInformationHolder.ballInfo.transform.gameObject.SetActive(false);
		if(holdTime > 1.5f && !BallInformationHolder.ballInfo.ballchar.isWicket){
			BallInformationHolder.ballInfo.transform.gameObject.SetActive(true);
			Match.mmd.currentInnings.changeState_ballDelivered_BeginState(); // reset state...
			holdTime = -1;
			playerMissedBall = false;
		}

		if (BallInformationHolder.ballInfo.ballchar.isWicket && holdTime>3){
			BallInformationHolder.ballInfo.transform.gameObject.SetActive(true);
			Match.mmd.currentInnings.changeState_ballDelivered_BeginState(); // reset state...
			holdTime = -1;
			playerMissedBall = false;
		}

	}

	public void changedState_bowlerWaiting_bowlerRunning(){

	}

	/// <summary>
	/// Entering the returning state re-arms the celebration, with the flag cleared and the timer at
	/// 5, and sends the keeper to the stumping spot facing the ball's ground position.
	/// </summary>
	public void changeStateTo(string inningStates){

		if(inningStates == "ballReturningBack_6" ){
      catchingAndStumpingCompletedCanHaltForCelebration = false;
      celebrationTimer = 5;
			keeper.goToPosition(StdPositions.s.keeperPositionForStumping.position,BallInformationHolder.ballInfo.posOnGround);
			MyDebug.log("ON FinishLookAt" +BallInformationHolder.ballInfo.posOnGround);
		}
	}

/// <summary>
/// The keeper stands at x -0.5598 for a right-handed batsman and 0.5598 for a left-handed one, and
/// walks there facing the bowling position.
/// </summary>
public  void moveWicketKeeperToPosition(){
  Player keeper = Match.mmd.currentInnings.bowlingTeam.wicketKeeper;
    keeper.assignAnimatorRole("wicketkeeper4");
    keperPosition.position = (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)?  MyMath.setX(keperPosition.position,-0.5598f):
                                                                                                        MyMath.setX(keperPosition.position,0.5598f);
    keeper.goToPosition(keperPosition.position, BowlerManager.bm.bowlingPosition.position);
}
/// <summary>
/// Same placement without walking; any running iTween on the keeper is stopped first so it cannot
/// move the keeper afterwards.
/// </summary>
public  void moveWicketKeeperToPositionInstantly(){
  Player keeper = Match.mmd.currentInnings.bowlingTeam.wicketKeeper;
  iTween.Stop(keeper.gameObject); // to kill pending iTween animation if any
  keeper.assignAnimatorRole("wicketkeeper4");
  keperPosition.position = (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)?  MyMath.setX(keperPosition.position,-0.5598f):
                                                                                                      MyMath.setX(keperPosition.position,0.5598f);
  keeper.goToPositionInstantly(keperPosition.position, BowlerManager.bm.bowlingPosition.position);
}


/// <summary>
/// Judges a ball the batsman missed by its predicted x, and a wide clears any no-ball flag. Left of
/// widePositionLeft is wide for any batsman, and right of widePositionRight is wide for a
/// left-hander. For a right-hander, a ball more than 0.2 right of the wicket is checked again at
/// the batsman's z and is wide if it passes right of him; a left-hander gets the mirror check.
/// Example: wicket at x 0 and ball at 0.3 leads to the second check.
/// </summary>
public void checkForWide(){
	// The batting controls are hidden because the ball is already past the bat.
	BatsmanMoveControlPannel.bmc.hideStrafeControls();
  InGameIAPElements.instance.showBattingPanel = false;
	Vector3 v = BallDeliverer.bd.ballPositionAtZ(StdPositions.s.battingWicket.position.z);
		if(v.x < StdPositions.s.widePositionLeft.position.x) {
			BallInformationHolder.ballInfo.ballchar.isWideBall = true;
			BallInformationHolder.ballInfo.ballchar.isNoBall = false;
		}
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
			{
				if(v.x > StdPositions.s.battingWicket.position.x +0.2f) {
					v = BallDeliverer.bd.ballPositionAtZ(Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.z);
					if(v.x > Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.x) {
					BallInformationHolder.ballInfo.ballchar.isWideBall = true;
					BallInformationHolder.ballInfo.ballchar.isNoBall = false;
					}
				}
			}

			if(!Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
					if(v.x > StdPositions.s.widePositionRight.position.x) {
						BallInformationHolder.ballInfo.ballchar.isWideBall = true;
						BallInformationHolder.ballInfo.ballchar.isNoBall = false;
					}
					if(v.x < StdPositions.s.battingWicket.position.x -0.2f) {
						v = BallDeliverer.bd.ballPositionAtZ(Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.z);
						if(v.x < Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position.x) {
						BallInformationHolder.ballInfo.ballchar.isWideBall = true;
						BallInformationHolder.ballInfo.ballchar.isNoBall = false;
						}
					}
				}

}

}
