/*
 * Sets up and runs the bowler's side of each delivery. loadBowlerCharacteristics picks a shared
 * BowlingAction from the bowler's type, hand and bowlingSide, and places the bowlingPosition
 * marker. The move methods walk or snap the bowler to that marker, and beginBowling starts the
 * run-up animation with the ball attached to the bowling hand. During the run-up, bowlerRunning
 * drives UpdateBowler, which watches the animator state to release the ball exactly once. After a
 * hit with runs being taken, LateUpdate steers the bowler to a spot beside the pitch, out of the
 * runners' way.
 */
using UnityEngine;

public class BowlerManager : MonoBehaviour
{

    public Player currentBowler;
    public Animator bowlerAnimator;
    public Transform bowlingPosition;

    /// <summary>
    /// Single instance, assigned in Awake and read by other components as BowlerManager.bm.
    /// </summary>
    public static BowlerManager bm;

    /// <summary>
    /// Latch set on every run-up frame and cleared on the first release-state frame, so deliverBall
    /// runs once per run-up even though the release state lasts several frames.
    /// </summary>
    bool readyToBowl;
   
    /// <summary>
    /// Keeps the returnToBowl branch from hiding the pointer again on every frame of that state; it
    /// is cleared when the next run-up begins.
    /// </summary>
    bool returnBowlerToOrigin;
    /// <summary>
    /// Read and cleared at the start of each LateUpdate, so the bowler moves one step for each
    /// frame this has been set to true.
    /// </summary>
    public bool returnToWicket;

    /// <summary>
    /// Positive means the right side and anything else the left; changeBowlingSide assigns whole
    /// numbers, as in 1 or -1.
    /// </summary>
    public float bowlingSide = 1;

    public void loadBowlerCharacteristics()
    {
        // Snaps the runners into place before the bowler's start position is chosen.
        BattingManager.bm.moveRunnerToNewPositionInstantly();
        // The bowler's type flags are tested in a fixed order: fast, then spin, then sfast. If a
        // bowler has more than one flag set, the first match wins.
        currentBowler = Match.mmd.currentInnings.bowlingTeam.currentBowler;
        MyDebug.log("BowlerManager.loadBowlerCharacteristics()");

        //fastRightBowler;
        if (currentBowler.info.ability.isFastBowler)
        {
            //setting correct bowlingPosition
            if (currentBowler.info.isRightHandedBowler)
            {
                // Both the start position and the action come from the same shared BowlingAction,
                // so the release position that BowlingAI reads later matches this run-up.
                bowlingPosition.position = bowlingSide > 0 ? BowlingAction.fastRight.startPositionRightSide : BowlingAction.fastRight.startPositionLeftSide;
                BowlingAction.currentAction = BowlingAction.fastRight;
            }
            else
            {
                bowlingPosition.position = bowlingSide > 0 ? BowlingAction.fastLeft.startPositionRightSide : BowlingAction.fastLeft.startPositionLeftSide;
                BowlingAction.currentAction = BowlingAction.fastLeft;
            }
        }
        else if (currentBowler.info.ability.isSpinBowler)
        {
            if (currentBowler.info.isRightHandedBowler)
            {
                bowlingPosition.position = bowlingSide > 0 ? BowlingAction.spinRight.startPositionRightSide : BowlingAction.spinRight.startPositionLeftSide;
                BowlingAction.currentAction = BowlingAction.spinRight;
            }
            else
            {
                bowlingPosition.position = bowlingSide > 0 ? BowlingAction.spinLeft.startPositionRightSide : BowlingAction.spinLeft.startPositionLeftSide;
                BowlingAction.currentAction = BowlingAction.spinLeft;
            }
        }
        else if (currentBowler.info.ability.isSFastBowler)
        {
            if (currentBowler.info.isRightHandedBowler)
            {
                bowlingPosition.position = bowlingSide > 0 ? BowlingAction.sfastRight.startPositionRightSide : BowlingAction.sfastRight.startPositionLeftSide;
                BowlingAction.currentAction = BowlingAction.sfastRight;
            }
            else
            {
                bowlingPosition.position = bowlingSide > 0 ? BowlingAction.sfastLeft.startPositionRightSide : BowlingAction.sfastLeft.startPositionLeftSide;
                BowlingAction.currentAction = BowlingAction.sfastLeft;
            }
        }
        else
        {
            //fallback option only to get a bowler for now, ot to avoid errors
            MyDebug.logError("BOWLER IS NOT A FAST NEITHER SPIN, CHECK THIS SOME DATA OR CODE ISSUE < RESUMING USING FALLBACK CODE");
            // Any bowler with none of the three type flags is bowled as a right-handed fast
            // bowler.
            bowlingPosition.position = bowlingSide > 0 ? BowlingAction.fastRight.startPositionRightSide : BowlingAction.fastRight.startPositionLeftSide;
            BowlingAction.currentAction = BowlingAction.fastRight;
        }
    }

    public void changeBowlingSide()
    {
        // Reads the bowler's most recent delivery, so deliveriesBowled must hold at least one
        // entry when this is called.
        currentBowler = Match.mmd.currentInnings.bowlingTeam.currentBowler;
        BallChar previousBall = currentBowler.deliveriesBowled[currentBowler.deliveriesBowled.Count - 1];

        if (previousBall.isSix || previousBall.isFour)
        {
            // Random.Range with integer bounds excludes the upper bound, so it returns 0, 1 or 2
            // and the side flips on one boundary in three. Otherwise the current side is passed
            // back in, which reloads the same position.
            changeBowlingSide((int)(Random.Range(0, 3) == 1 ? -bowlingSide : bowlingSide));
        }
    }

    public void changeBowlingSide(int side)
    {
        bowlingSide = side;
        // Reloading recomputes bowlingPosition and currentAction for the new side. Runners are
        // also snapped into place as part of this.
        loadBowlerCharacteristics();
    }

    private void Awake()
    {
        // Assigned in Awake so that other components can use BowlerManager.bm from their Start
        // methods onward.
        BowlerManager.bm = this;
    }

    public void changeBowler()
    {
        MyDebug.log("BowlerManager.changeBowler()");
    }

    public void startBowlerManager()
    {
    }

    

    void Start () {
        // Fills in the release positions of all six bowling actions from scene markers. Release
        // positions read before this call come from the constructor values instead.
        BowlingAction.InitialiseActions();
    }

    /// <summary>
    /// Updates ball delivery based on animation states
    /// </summary>
	void UpdateBowler() {

        // UpdateBowler is not a Unity message and runs only through bowlerRunning. Even then it
        // does nothing outside the "MatchRunning1" game state.
        if (GameManager.gm.currentState == "MatchRunning1")
        {
            currentBowler = Match.mmd.currentInnings.bowlingTeam.currentBowler;
            bowlerAnimator = currentBowler.animator;

            AnimatorStateInfo currentAnimStateInfo = bowlerAnimator.GetCurrentAnimatorStateInfo(0);
            // True for any bowling-action state without the "Left"
            // suffix. The suffix variants are checked next.
            bool isRunUpAnim = currentAnimStateInfo.IsName(BowlingAction.fastLeft.animationStateName) ||
                                        currentAnimStateInfo.IsName(BowlingAction.fastRight.animationStateName) ||
                                        currentAnimStateInfo.IsName(BowlingAction.sfastLeft.animationStateName) ||
                                        currentAnimStateInfo.IsName(BowlingAction.sfastRight.animationStateName) ||
                                        currentAnimStateInfo.IsName(BowlingAction.spinLeft.animationStateName) ||
                                        currentAnimStateInfo.IsName(BowlingAction.spinRight.animationStateName);

            bool isReleaseAnim = currentAnimStateInfo.IsName(BowlingAction.fastLeft.animationStateName + "Left") ||
                                        currentAnimStateInfo.IsName(BowlingAction.fastRight.animationStateName + "Left") ||
                                        currentAnimStateInfo.IsName(BowlingAction.sfastLeft.animationStateName + "Left") ||
                                        currentAnimStateInfo.IsName(BowlingAction.sfastRight.animationStateName + "Left") ||
                                        currentAnimStateInfo.IsName(BowlingAction.spinLeft.animationStateName + "Left") ||
                                        currentAnimStateInfo.IsName(BowlingAction.spinRight.animationStateName + "Left");

            // Run-up phase, entered while the animator plays "BowlerBalling" or one of the
            // bowling-action states.
            if (bowlerAnimator.GetCurrentAnimatorStateInfo(0).IsName("BowlerBalling") || isRunUpAnim)
            {

                BallDeliverer.bd.beforeDeliverBall();

                if (Match.mmd.currentInnings.isAIBowling)
                {
                    // When the AI bowls, the bounce marker's animation follows the run-up's
                    // normalized time, for example reaching its midpoint at 0.5.
                    BounceAt.bt.updateAnimation(bowlerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime);
                }

                // Halfway through the run-up animation, the bowling controls fade out and the
                // field radar hides. The IsShown check makes this happen only once.
                if (bowlerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.5f && BowlingUser.bUI.bowlingControlsGO.GetComponent<HideByAlpha>().IsShown)
                {
                    Debug.Log("HIDING  KBGUJYFVHVCGHCT");
                    BowlingUser.bUI.bowlingControlsGO.GetComponent<HideByAlpha>().hide(0.1f);
                    FieldView.instance.hideFieldRadar();
                }

                readyToBowl = true;
                returnBowlerToOrigin = false;
            }
            else if (bowlerAnimator.GetCurrentAnimatorStateInfo(0).IsName("BallLeftHand") || isReleaseAnim)
            {
                if (readyToBowl)
                {
                    readyToBowl = false;

                    if (Match.mmd.currentInnings.isAIBowling)
                    {
                        // Sets the AI's bounce marker animation to its end before it stops.
                        BounceAt.bt.updateAnimation(1);
                    }

                    BounceAt.bt.stopAnimating();
                    BallInformationHolder.ballInfo.transform.parent = null;
                    BallDeliverer.bd.deliverBall();
                    Match.mmd.currentInnings.changeState_bowlerRunning_ballDelivered();

                    readyToBowl = false;
                }
        }
            else if (bowlerAnimator.GetCurrentAnimatorStateInfo(0).IsName("returnToBowl") && !returnBowlerToOrigin)
            {
                returnBowlerToOrigin = true;
                BounceAt.bt.hidePointer();
            }
        }
    }

    void updateBowlerManager() {
    }

    public void moveBowlerToBowlingPosition()
    {
        MyDebug.log("<color=orange>MoveBowlerToBowling Pos</color>", this);
        currentBowler = Match.mmd.currentInnings.bowlingTeam.currentBowler;
        // Both move methods give the bowler the "Bowler2" animator role and cache its animator.
        // Each also turns the bowler toward the batting wicket while moving to bowlingPosition.
        // The first walks there and the second snaps there. Call loadBowlerCharacteristics first
        // so that bowlingPosition is current.
        currentBowler.assignAnimatorRole("Bowler2");
        bowlerAnimator = currentBowler.animator;
        Match.mmd.currentInnings.bowlingTeam.currentBowler.goToPosition(bowlingPosition.position, StdPositions.s.battingWicket.position);
    }

    public void moveBowlerToBowlingPositionInstantly()
    {
        MyDebug.log("<color=orange>MoveBowlerToBowling Pos Instantly</color>", this);
        currentBowler = Match.mmd.currentInnings.bowlingTeam.currentBowler;
        currentBowler.assignAnimatorRole("Bowler2");
        bowlerAnimator = currentBowler.animator;
        Match.mmd.currentInnings.bowlingTeam.currentBowler.goToPositionInstantly(bowlingPosition.position, StdPositions.s.battingWicket.position);
    }

    public void beginBowling()
    {
        MyDebug.log("BL_beginBowling");       
        // Uses the cached currentBowler for the animator calls that follow. That field must
        // already hold this bowler, set by loadBowlerCharacteristics or a move method.
        Match.mmd.currentInnings.bowlingTeam.currentBowler.transform.LookAt(StdPositions.s.battingWicket.position);
        currentBowler.animator.SetBool("IsRightHandedBowler", currentBowler.info.isRightHandedBowler);
        currentBowler.animator.SetInteger("BL_BowlingAction", BowlingAction.currentAction.Animator_BL_BowlingAction);
        // The hand and action parameters are set before the trigger, so the animator's transition
        // reads the right values. The action value comes from currentAction's
        // Animator_BL_BowlingAction.
        currentBowler.animator.SetTrigger("BL_beginBowling");

        if (Match.mmd.currentInnings.isAIBowling)
        {
            // When the AI bowls, the next ball and its bounce point are generated before the
            // pointer is shown at that point.
            BowlingAI.bAI.GenerateNextBall();
        }

        BallInformationHolder.ballInfo.resetRigidBall();
        // Parenting the ball to the hand keeps it there throughout the run-up, until UpdateBowler
        // detaches it at release.
        BallInformationHolder.ballInfo.transform.parent = Match.mmd.currentInnings.bowlingTeam.currentBowler.ballingHandPosition;
        BallInformationHolder.ballInfo.transform.position = Match.mmd.currentInnings.bowlingTeam.currentBowler.ballingHandPosition.position;

        BounceAt.bt.showPointer();

        if (Match.mmd.currentInnings.isAIBowling)
        {
            BounceAt.bt.startAnimating();
        }
        
    }
    

    public void bowlerRunning()
    {
        UpdateBowler();
    }

    public void ballHitTravelling()
    {
        if (BattingManager.bm.takingRun)
        {
            // Only set while a run is being taken, so LateUpdate moves the bowler out of the
            // runners' path.
            returnToWicket = true;

        }
    }

    public void LateUpdate()
    {
        if (returnToWicket)
        {
            returnToWicket = false;
            // The bowler moves to the right or left side spot to match the side he bowled from.
            Vector3 nextPos = bowlingSide>0? StdPositions.s.BowlerGoesOutOfRunnersWayRight.position : StdPositions.s.BowlerGoesOutOfRunnersWayLeft.position;
            Quaternion currentBowlerRot = currentBowler.transform.rotation;
            Vector3 currentBowlerPos = currentBowler.transform.position;

            Quaternion nextBowlerRotation = Quaternion.LookRotation(nextPos - currentBowlerPos);
            // Gives the angle in degrees between where the bowler faces and the direction to the
            // target.
            float angle = Quaternion.Angle(currentBowlerRot, nextBowlerRotation);

            // When the bowler, still short of the target, faces more than 50° away from it, he
            // turns in place at 360°/s and plays the turn animation instead of walking.
            if (angle > 50 && (currentBowlerPos-nextPos).magnitude > Time.deltaTime*12)
            {
                currentBowler.transform.rotation = Quaternion.RotateTowards(currentBowlerRot, nextBowlerRotation, Time.deltaTime * 360);
                currentBowler.animator.SetTrigger("BL_TurnTrigger");
            }
            else
            {
                currentBowler.animator.ResetTrigger("BL_TurnTrigger");
                if ((currentBowlerPos-nextPos).magnitude > Time.deltaTime*12)
                {
                    // Walks at 7 units per second while turning at up to 180° per second. At 60
                    // frames per second that is about 0.117 units per frame, which is below the
                    // 0.2 threshold, so the final snap is small.
                    currentBowler.transform.rotation = Quaternion.RotateTowards(currentBowlerRot, nextBowlerRotation, Time.deltaTime * 180);
                    currentBowler.transform.position += currentBowler.transform.forward*Time.deltaTime*7;
                }
                else
                {
                    // Once within the threshold, the bowler snaps to the spot and turns toward the
                    // ball's position on the ground.
                    currentBowler.transform.position = nextPos;
                    currentBowler.transform.rotation = Quaternion.RotateTowards(currentBowlerRot, Quaternion.LookRotation(BallInformationHolder.ballInfo.posOnGround- nextPos), Time.deltaTime*180);
                }
            }
        }
    }
}
