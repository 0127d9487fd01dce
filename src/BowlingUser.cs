/*
 * Drives the human bowler's controls for one delivery and turns them into a ball. beginBowlingUI
 * resets the dial, speed bar, side and purchase panels. updateBowlingUI then runs per frame
 * through three stages: dragging the bounce marker while the spin/swing dial swings between the
 * bowler's turn limits, a one-time step after the first selection press, and the filling speed bar
 * until the second press or the bar's end. getNextBall reads the dial angle and bar fill through
 * the conversion methods, writes them into the next BallChar and flags a no-ball at top speed.
 * setBowlingUITo pushes stored values back into the same controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlingUser : MonoBehaviour{

	/// <summary>
	/// Filled from BounceAt.bt in Start; its position is the pitch point handed to the ball in
	/// getNextBall.
	/// </summary>
	public Transform bounceAt; 
	public BowlingAI bAI;
	BallChar bc;
	/// <summary>
	/// Static handle, set in Awake to the instance that woke most recently.
	/// </summary>
	public static BowlingUser bUI;
  /// <summary>
  /// spinSwingSelected ends the dial stage and speedoMeterSelected ends the speed bar stage; both
  /// are cleared in beginBowlingUI and both are forced true by a special shot.
  /// </summary>
  public bool spinSwingSelected,speedoMeterSelected;
  /// <summary>
  /// Guards the one-time step in updateBowlingUI that runs on the first frame after the dial is
  /// chosen.
  /// </summary>
  bool executedOnceAfterSelection;
  /// <summary>
  /// When set, updateBowlingUI applies the preset in sbp every frame and getNextBall never flags a
  /// no-ball.
  /// </summary>
  public bool hasPressedSpecialShot = false;
  public SpecialBallProperty sbp;

  //dependancies
  public GameObject ballUI;
  public Image speedometerProgessBar;
  public Text fillSpeedTextBar,spinSwingTextBar;
  public GameObject bowlingControlsGO,pitchBounceAtMarkings;
  GameObject fieldRadar;
  public GameObject leftSideSelector,rightSideSelector;
  GameObject leftControlPanel;
  public RectTransform ballRectTransform;

	/// <summary>
	/// startFill maps to the slowest speed and noBallFill to the fastest, so any fill from
	/// noBallFill up to endFill, where filling stops, gives top speed and a no-ball. Start writes
	/// these values again over anything set in the inspector.
	/// </summary>
	public float startFill = 0.2f;
  public float noBallFill = .833f;
	public float endFill = 0.99f;

	/// <summary>
	/// The controls and pitch markings start hidden until beginBowlingUI shows them.
	/// </summary>
	void Awake () {
		bUI = this;
    bowlingControlsGO.SetActive(false);
    pitchBounceAtMarkings.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		bAI = BowlingAI.bAI;
		startFill = 0.2f;
    noBallFill = .833f;
		endFill = 0.99f;
    bounceAt = BounceAt.bt.transform;
	}

/// <summary>
/// Direction the dial swings in; updateSpinSwingSelect flips it at the bowler's turn limits.
/// </summary>
public float rotDir = +1;
/// <summary>
/// Dial limits in degrees: rotLeft and 360 - rotRight both come to 50, so the dial covers -50 to
/// +50 degrees around upright.
/// </summary>
float rotLeft = 50, rotRight = 310;

Vector2? lastMousePosition;

/// <summary>
/// Maps a dial euler z to -1..1. The angle is folded into -180..180 with its sign flipped, then
/// scaled over -50..50 and clamped. Example: z = 30 gives -30, InverseLerp 0.2, result -0.6; z =
/// 330 gives 0.6; anything past 50 degrees clamps to -1 or 1.
/// </summary>
public float convertAngleToN101(float r){
  r = (r + 360) % 360;
  r = (r > 180)? (360 - r):-r;
    r =  Mathf.InverseLerp( -rotLeft, 360 - rotRight,r) *2 -1;
  return r; 
}
 /// <summary>
 /// Inverse of convertAngleToN101: -1 gives 50 degrees, 0 gives 0 and 1 gives -50, which as euler z
 /// is 310 and maps back to 1.
 /// </summary>
 public float convertN101ToAngle(float i){
   i = (i +1)/2;
   i = Mathf.Lerp(-(360 - rotRight), rotLeft, 1-i);
   return i;
 }


/// <summary>
/// Builds the delivery from the current controls: speed from the bar fill and spin/swing from the
/// dial angle. Fast and super-fast bowlers get a swinging ball and all others a flicking one.
/// </summary>
public BallChar getNextBall(){

bc = Match.mmd.currentInnings.overManager.getNewBall();
Stadium.instance.resetWalls();
  float spinMag = convertAngleToN101(ballRectTransform.rotation.eulerAngles.z);
	float speedMag = convertFillToSpeed(speedometerProgessBar.fillAmount);
  setSpinSwingTextInUI(spinMag); // since this is during selection, when this function is being run...
  bool isNoBall = false;
  Debug.Log("efefefe S:" + speedMag + "   fast" + BowlingAI.bAI.fastestBallSpeed);

  // At or above the fastest speed, unless a special shot was pressed, the ball is a no-ball: the
  // signal sound plays and the speed passed on is the fastest one.
  if(speedMag >= BowlingAI.bAI.fastestBallSpeed && !hasPressedSpecialShot){
        SfxPlayer.sp.playSound(SfxClips.sp.commNoBallSignal);
        isNoBall = true;
        bc.isNoBall = true;
        Debug.Log("efefefe" + isNoBall);
  }

  MyDebug.log("VALUE:"+ spinMag);
  Debug.Log("efefefe" + isNoBall);

  bc.setBallChar(BowlingAction.currentAction.getReleasePosition(BowlerManager.bm.bowlingSide),
                 bounceAt.position,
                 (Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isFastBowler || Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isSFastBowler)?
                          BallType.Swinging: BallType.Flicking
                 ,spinMag,
                  (isNoBall) ?  BowlingAI.bAI.fastestBallSpeed : speedMag);

  // Written again after setBallChar so the ball ends up with the value computed here.
  bc.isNoBall = isNoBall;

	return bc;
}
  /// <summary>
  /// Fades the panel out and hides the markings, leaving the dial and bar values in place for
  /// getNextBall.
  /// </summary>
  public void hideControls(){
      pitchBounceAtMarkings.SetActive(false);
      bowlingControlsGO.GetComponent<HideByAlpha>().hide(0.1f);
  }
	/// <summary>
	/// Resets every control for a new delivery and unlocks field changes until the dial is chosen.
	/// </summary>
	public void beginBowlingUI(){
			  FieldView.instance.isFieldChangingLocked = false;
        spinSwingSelected = false;
      speedoMeterSelected = false;
        BounceAt.bt.showPointer();
				pitchBounceAtMarkings.SetActive( !Match.mmd.currentInnings.isAIBowling );
				if(!Match.mmd.currentInnings.isAIBowling){
					TutorialManager.instance.showBouncePositionSelectionInfo();
				}

        ///ENABLE IN APP PURCHASE TRIGGERS AND MISC AT BOWLING...
				bowlingControlsGO.GetComponent<HideByAlpha>().show(0.1f);

        hasPressedSpecialShot = false;
        // viaButton is false, so the side handler runs even when the AI bowls and places the
        // bowler on the current side.
        if(BowlerManager.bm.bowlingSide > 0) rightSideSelectedBtn(false);
        else                                 leftSideSelectedBtn(false);


        speedometerProgessBar.fillAmount = startFill;
				executedOnceAfterSelection =false;
        fillSpeedTextBar.text = string.Empty;
        spinSwingTextBar.text = string.Empty;


        // A human bowler gets the purchase panel for their type, checked in the order fast or
        // super-fast, leg spin, spin. When the AI bowls, the bowling panels are hidden and the
        // batting panel is shown after the inventory is refreshed.
        if(!Match.mmd.currentInnings.isAIBowling){

          PlayerAbility ability =  Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability;

          if(ability.isFastBowler || ability.isSFastBowler){

              InGameIAPElements.instance.showBowlingPanel_FastBowler = true;
          }
          else if(ability.islegSpinBowler){
              InGameIAPElements.instance.showBowlingPanel_LegSpinner= true;
           }
           else if(ability.isSpinBowler){
              InGameIAPElements.instance.showBowlingPanel_OffSpinner= true;
           }


          InGameIAPElements.instance.showBattingPanel = false;
        }
        else{


            hideVisibleIAPBowlingPanel();
            InventoryData.instance.getInventory();
            InGameIAPElements.instance.refreshIAPInventoryText();
            InGameIAPElements.instance.showBattingPanel = true;

        }


	}
  public void hideVisibleIAPBowlingPanel(){
    InGameIAPElements.instance.showBowlingPanel_FastBowler = false;
    InGameIAPElements.instance.showBowlingPanel_LegSpinner= false;
    InGameIAPElements.instance.showBowlingPanel_OffSpinner= false;
  }
	/// <summary>
	/// Called per frame during bowling. A special shot forces both selections, so the dial and bar
	/// stages are skipped and the delivery goes straight to the speed bar's finishing branch.
	/// </summary>
	public void updateBowlingUI(){

		// disable it when the player is zoomed in to the field
    if(FieldView.instance.isZoomed){
      ballUI.SetActive(false);
    }
    else if(!BallUI3d.ball.deactivatedFromPause){
      ballUI.SetActive(true);
    }

    // Runs every frame while set, so the preset fill is applied again after the one-time step
    // below resets the bar to startFill.
    if(hasPressedSpecialShot){

          // A yorker uses its own bounce point; other special balls keep the marker where the
          // player left it.
          if (sbp == SpecialBallProperty.yorker)
          {
              setBowlingUITo(sbp.bounceAt, sbp.speed, sbp.isSpinSwingValue);
          }
          else
          {
              setBowlingUITo(BounceAt.bt.transform.position, sbp.speed, sbp.isSpinSwingValue);
          }

        spinSwingSelected = true;
        speedoMeterSelected = true;
        hideVisibleIAPBowlingPanel();
    }

		// Dial stage: the marker can be dragged and the dial keeps swinging until the first
		// selection press.
		if(!spinSwingSelected){

			TutorialManager.instance.updateBouncePosition();
			updateDrag();
			updateSpinSwingSelect();

			}
			else if(!executedOnceAfterSelection){
                    // First frame after the dial is chosen: side selectors and markings go, field
                    // changes are locked and the chosen dial value is labelled.
                    executedOnceAfterSelection = true;
	                leftSideSelector.SetActive(false);
	                rightSideSelector.SetActive(false);
									pitchBounceAtMarkings.SetActive(false);
									speedometerProgessBar.fillAmount = startFill;
									FieldView.instance.isFieldChangingLocked = true;
                  hideVisibleIAPBowlingPanel();

                  // if the user selects spinswing without slecting speed also set the text based on the position of the ball to the UI
                  float spinMag = convertAngleToN101(ballRectTransform.eulerAngles.z);
                  setSpinSwingTextInUI(spinMag);
			}
			else {
				updateSpeedometer();
			}
	}

	/// <summary>
	/// Fills the bar by 0.3 per second of game time, so from 0.2 it reaches the no-ball fill of
	/// 0.833 after about 2.1 seconds and stops at 0.99 after about 2.6. When the player presses or
	/// the bar tops out, the controls fade and the innings moves from bowler waiting to bowler
	/// running.
	/// </summary>
	void updateSpeedometer () {

		// During the speed tutorial the bar is held at 0.57 once past 0.6 and game time is frozen;
		// with timeScale at 0 deltaTime is zero, so the fill stays put.
		if(TutorialManager.instance.isTutorialActive && TutorialManager.instance.speedSelectionInfo.activeSelf &&  speedometerProgessBar.fillAmount > 0.6f ){
				speedometerProgessBar.fillAmount = 0.57f;
				Time.timeScale = 0;
		}


		if(speedometerProgessBar.fillAmount < endFill && !speedoMeterSelected ){
      // the reason for keeping speedoMeterSelected is that the special shots
      // directly set the % value of the meter using definite %
      speedometerProgessBar.fillAmount+=Time.deltaTime*0.3f;
      // The factor 3.6 turns the speed into the km/h figure shown, truncated to an integer.
      fillSpeedTextBar.text = " " + ((int)( convertFillToSpeed(speedometerProgessBar.fillAmount) *3.6f) ).ToString() + "Kmph";
			}
			else {

				bowlingControlsGO.GetComponent<HideByAlpha>().hide(0.1f); // hide ui
        Match.mmd.currentInnings.changeState_bowlerWaiting_bowlerRunning();
			}
	}

  /// <summary>
  /// Linear and clamped: fill 0.2 gives slowestBallSpeed, 0.5165 the midpoint, and 0.833 or more
  /// gives fastestBallSpeed.
  /// </summary>
  float convertFillToSpeed(float fill){return Mathf.Lerp(BowlingAI.bAI.slowestBallSpeed,BowlingAI.bAI.fastestBallSpeed,
                                                  Mathf.InverseLerp(startFill,noBallFill,fill));}

  /// <summary>
  /// Inverse map, so a speed between slowest and fastest lands between startFill and noBallFill.
  /// </summary>
  float convertSpeedToFill(float speed){return Mathf.Lerp(startFill,noBallFill,
                                                  Mathf.InverseLerp(BowlingAI.bAI.slowestBallSpeed,BowlingAI.bAI.fastestBallSpeed,speed));}


  /// <summary>
  /// Puts the bowler on side -1 and reloads their setup. Button presses are ignored while the AI
  /// bowls, but calls from code pass viaButton false and always go through. For a human bowler the
  /// other side's selector is shown so the side can be switched back, and the pitch labels are
  /// aligned right.
  /// </summary>
  public void leftSideSelectedBtn(bool viaButton){

      if(! Match.mmd.currentInnings.isAIBowling || !viaButton){
				BowlerManager.bm.bowlingSide = -1;
				BowlerManager.bm.loadBowlerCharacteristics();
				BowlerManager.bm.currentBowler.resetPlayerMachine();
				BowlerManager.bm.moveBowlerToBowlingPositionInstantly();
				if(!Match.mmd.currentInnings.isAIBowling){
					leftSideSelector.SetActive(false);
					rightSideSelector.SetActive(true);
				}

         setPitchTextAlignment(TextAnchor.MiddleRight);
			}
  }
	/// <summary>
	/// Mirror of leftSideSelectedBtn for side 1, with the labels aligned left.
	/// </summary>
	public void rightSideSelectedBtn( bool viaButton){

			if(! Match.mmd.currentInnings.isAIBowling || !viaButton){

				BowlerManager.bm.bowlingSide = 1;
				BowlerManager.bm.loadBowlerCharacteristics();
				BowlerManager.bm.currentBowler.resetPlayerMachine();
				BowlerManager.bm.moveBowlerToBowlingPositionInstantly();

				if(!Match.mmd.currentInnings.isAIBowling){
					leftSideSelector.SetActive(true);
					rightSideSelector.SetActive(false);
					}
        setPitchTextAlignment(TextAnchor.MiddleLeft);
			}

  }

  public void setPitchTextAlignment(TextAnchor alignment){

    Text[] textLabels = pitchBounceAtMarkings.GetComponentsInChildren<Text>();
    foreach (Text iTxt in textLabels) {
      iTxt.alignment = alignment;
    }
  }

  /// <summary>
  /// Keeps the dial swinging between the bowler's turn limits. minTurn and maxTurn become dial
  /// angles, then every angle is shifted by 180 degrees so the allowed range does not wrap past 0.
  /// Example with limits -1 and 1: angles 50 and -50 become lx 230 and rx 130, and a dial beyond
  /// either bound flips rotDir back toward the range for the rotation below.
  /// </summary>
  void updateSpinSwingSelect(){

    PlayerAbility ability = Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability;

    float angleRight = convertN101ToAngle(ability.minTurn) ;
    float angleLeft = convertN101ToAngle(ability.maxTurn) ;
    Vector3 ballAngles = ballRectTransform.rotation.eulerAngles;


    float startRot = 180;
    float lx = angleRight + startRot, rx = angleLeft + startRot;lx = (lx + 360)%360;rx = (rx + 360)%360;
    float z = ballAngles.z + startRot ;z = (z + 360)%360;

    if(z > lx || z < rx){

        if(z > lx) { // out of range on left
          z = lx - 1;
          rotDir = -1;
        }
        else if(z < rx) { // out of range on right
          z = rx + 1;
          rotDir = +1;
        }
    }

	ballRectTransform.RotateAround (Vector3.forward, Time.deltaTime*(2) * rotDir);
  // The label stays empty while the dial is still moving.
  spinSwingTextBar.text = string.Empty;
  }


/// <summary>
/// The first press fixes the dial and starts the speed bar stage; the second press stops the bar.
/// </summary>
public void spinSwingSelectionBtn(){
  if(!spinSwingSelected){// start speedometer
    spinSwingSelected = true;
    TutorialManager.instance.hideSpinSwingSelectionInfo();
    TutorialManager.instance.showSpeedSelectionInfo();
  } else {// stop speedometer
    speedoMeterSelected = true;
    TutorialManager.instance.hideSpeedSelectionInfo();
  }
}
	/// <summary>
	/// Last bounce position computed from a drag.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// Only used during the dial stage; each touch that moved this frame nudges the marker.
	/// </summary>
	void updateDrag(){
		if(Input.touchCount> 0){
			foreach (Touch t in Input.touches ) {
				processDrag(t);
			}
		}
	}
	/// <summary>
	/// Turns a finger's screen movement into movement on the ground. The screen origin and the
	/// delta, scaled by 5, are placed at depth 20 in world space, and each ray from the camera is
	/// extended to where its height is 0. The difference of those ground points is added to the
	/// marker, which is then clamped to x -1.4..1.4 and z 1.5..8.3.
	/// </summary>
	void processDrag(Touch t){
    if(t.phase == TouchPhase.Moved){

				Vector3 frustom = CamManager.cm.gamePlayCam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0,0,20));
				Vector3 fTrustomPoint = CamManager.cm.gamePlayCam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((t.deltaPosition.x)*5,
																																								 (t.deltaPosition.y)*5,
																																 					 			 20));
   			Vector3 v1 = MyMath.Vector3LerpUnClamped(CamManager.cm.gamePlayCam.position, frustom, MyMath.InverseLerpUnclamped(CamManager.cm.gamePlayCam.position.y, frustom.y, 0));
   			Vector3 v2 = MyMath.Vector3LerpUnClamped(CamManager.cm.gamePlayCam.position, fTrustomPoint, MyMath.InverseLerpUnclamped(CamManager.cm.gamePlayCam.position.y, fTrustomPoint.y, 0));

  		 v = (v2 - v1) + BounceAt.bt.transform.position;
				v.x = Mathf.Clamp(v.x, -1.4f,1.4f);
				v.z = Mathf.Clamp(v.z, 1.5f,8.3f);
        BounceAt.bt.transform.position = v;
			}
	}

//for rewind
public void setBowlingUITo(Vector3 bounceAt,float speed,float spinSwingValue){

  // Sets the marker, bar fill, speed label, dial and spin/swing label from stored values; the dial
  // keeps its x and y rotation and only z is set.
  BounceAt.bt.transform.position = bounceAt;
  speedometerProgessBar.fillAmount = convertSpeedToFill(speed);
  fillSpeedTextBar.text = " " + ((int)(speed* 3.6f) ).ToString() + "Kmph";
  float dialAngle= convertN101ToAngle(spinSwingValue);
  Vector3 vect = ballRectTransform.rotation.eulerAngles;
  ballRectTransform.rotation = Quaternion.Euler(vect.x,vect.y,dialAngle);
  setSpinSwingTextInUI(spinSwingValue);
}
/// <summary>
/// Labels the dial value with a dead zone of 0.2 either side of zero. For swing the sign's meaning
/// flips with the bowler's hand: 0.6 reads OUT SWING for a right-handed bowler and IN SWING for a
/// left-handed one. Spin bowlers get OFF SPIN above 0.2 and LEG SPIN below -0.2. Bowlers flagged
/// neither fast nor spin, including ones flagged only super-fast, use the swing labels.
/// </summary>
public void setSpinSwingTextInUI(float spinSwingValue){
bool isRightHandedBowler = Match.mmd.currentInnings.bowlingTeam.currentBowler.info.isRightHandedBowler;
   if(Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isFastBowler){
     spinSwingTextBar.text =  (spinSwingValue > 0.2)? (isRightHandedBowler)? "OUT SWING": "IN SWING":
                                        (spinSwingValue < -0.2)? (isRightHandedBowler)? "IN SWING": "OUT SWING": "STRAIGHT";
   }
   else if(Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isSpinBowler){
     spinSwingTextBar.text = (spinSwingValue > 0.2)? "OFF SPIN" : (spinSwingValue < -0.2)? "LEG SPIN" : "NO SPIN";
   }
   else{
     Debug.Log("BOWLER IS NEITHER OFF SPINNER NOR LEG SPINNER NOT ENEV FAST BOWLER...");
     spinSwingTextBar.text =  (spinSwingValue > 0.2)? (isRightHandedBowler)? "OUT SWING": "IN SWING":
                                        (spinSwingValue < -0.2)? (isRightHandedBowler)? "IN SWING": "OUT SWING": "STRAIGHT";
   }
}
}
