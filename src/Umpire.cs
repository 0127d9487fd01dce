/*
 * Runs the umpire phase after each delivery. The first UmpireUpdate call starts a coroutine that
 * plays the umpire's signals for the ball's flags, records the ball in the over and player stats,
 * triggers commentary, replay and ad events, and checks for innings or game end. When the
 * coroutine finishes it sets changeState. The next UmpireUpdate call then runs the innings'
 * changeState_Umpire_BeginState, saves the match object to disk and writes a resume marker. The
 * startedCouritine and changeState flags carry this phase across calls, and resetUmpireBools
 * clears them. Deserialise reloads the save only when that marker is present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

public class Umpire : MonoBehaviour
{
    /// <summary>
    /// These values are written to the animator's DecisionAnim integer before each PlayAnim
    /// trigger; sixAnim is never assigned, so a six sends 0.
    /// </summary>
    private int idleAnim = -1;
    private int fourAnim = 1;
    private int wideBallAnim = 2;
    private int noBallAnim = 3;
    private int outAnim = 4;
    private int freeHitAnim = 5;
    private int sixAnim;

    public Animator animator;

    /// <summary>
    /// Set to 0.7 in Start, so each signal waits 2 / 0.7 + 0.2, about 3.06 seconds; a smaller
    /// factor lengthens every pause.
    /// </summary>
    private float speedFactor;

    /// <summary>
    /// Holds the most recently awakened Umpire for static access.
    /// </summary>
    public static Umpire ump;

    public BallInformationHolder ballInfoHolder;

    public GameObject MatchMakingData;

    /// <summary>
    /// Save slot id shared by Serialise and Deserialise; both must use the same value for a saved
    /// match to reload.
    /// </summary>
    private const string kSerializationIDForMatchData = "MatchData";

    private bool executeOnce;
    /// <summary>
    /// Set when UmpireUpdate starts the coroutine, so later calls in the same umpire phase don't
    /// start it again.
    /// </summary>
    public bool startedCouritine;
    /// <summary>
    /// Set only at the very end of UmpireCorutine; UmpireUpdate acts on it once, then clears both
    /// flags for the next ball.
    /// </summary>
    public bool changeState;

    public bool CanDeserialise;

    public GameObject BeginningCamera;

    // Use this for initialization
    private void Awake()
    {
        ump = this;
    }

    private void Start()
    {
        ballInfoHolder = BallInformationHolder.ballInfo;
        changeState = false;
        speedFactor = 0.7f;
        // Looked up by name; if no object has that name the field stays null and Serialise passes
        // that on.
        MatchMakingData = GameObject.Find("MatchMakingData");
    }

    public void TakeDecisionAndAnimate()
    {
        executeOnce = false;
    }

    // Update is called once per frame
    public void UmpireUpdate()
    {
        // On the first call of a phase, recording stops and the run buttons are hidden before any
        // signal plays; the flag keeps later calls from repeating this.
        if ((startedCouritine == false))
        {
            Debug.Log("a2");
            startedCouritine = true;
            RecordManager.Instance.stopRecording();
            BatsmanInputProcessor.bip.hideRunAndCancelRunButtons();
            StartCoroutine(UmpireCorutine());
        }
        // This only becomes true after UmpireCorutine ends, so the save captures the ball already
        // added to the over and player stats.
        if (changeState == true)
        {
            BounceAt.bt.hidePointer();
            Match.mmd.currentInnings.changeState_Umpire_BeginState();
            Serialise();
            // Written right after each save, and Deserialise checks for it before loading.
            PlayerPrefs.SetString("ResumeMatchPossible", "Yes");
            changeState = false;
            // Clearing startedCouritine lets the next UmpireUpdate call start a fresh coroutine
            // for the following ball.
            startedCouritine = false;
        }
    }

    public void activateUmpireCam()
    {
        CamManager.cm.activateCutSceneCam(CamManager.cm.umpireCam.gameObject);
        var animator = CamManager.cm.umpireCam.GetComponent<Animator>();
        // Random.Range with ints excludes the maximum, so animNo is 1, 2, 3 or 4.
        animator.SetInteger("animNo", UnityEngine.Random.Range(1, 5));
        animator.SetTrigger("callDecisionBase");
    }

    /// <summary>
    /// The order is fixed: four or six, then the no-ball or legal-wicket block, then wide. Each
    /// block opens the umpire cam, plays its signals with a wait after each, and closes the cam.
    /// The ball's bookkeeping runs only after all these waits.
    /// </summary>
    public IEnumerator UmpireCorutine()
    {
        MyDebug.log("ddddd");
        var bc = BallInformationHolder.ballInfo.ballchar;
        // Four and six are exclusive through else-if, but they are tested apart from the no-ball
        // block, so a four off a no-ball shows the four and then the no-ball signals, each with
        // its own camera cut.
        if (bc.isFour)
        {
            activateUmpireCam();
            GaRef.o.ga.LogEvent("Boundaries", Match.mmd.currentInnings.isAIBatting ? "AI" : "User", "Four", 1);
            UmpireDecisionPops.instance.popFOUR();
            animator.SetInteger("DecisionAnim", fourAnim);
            animator.SetTrigger("PlayAnim");
            yield return new WaitForSeconds(2/speedFactor + 0.2f);
            CamManager.cm.deactivateCutSceneCam(CamManager.cm.umpireCam.gameObject);
        }
        else if (bc.isSix)
        {
            activateUmpireCam();
            GaRef.o.ga.LogEvent("Boundaries", Match.mmd.currentInnings.isAIBatting ? "AI" : "User", "Six", 1);
            UmpireDecisionPops.instance.popSIX();
            animator.SetInteger("DecisionAnim", sixAnim);
            animator.SetTrigger("PlayAnim");
            yield return new WaitForSeconds(2/speedFactor + 0.2f);
            CamManager.cm.deactivateCutSceneCam(CamManager.cm.umpireCam.gameObject);
        }
        // Every no-ball shows the no-ball and then the free-hit signal; only a run out adds the
        // out signal, and other wickets on a no-ball get no out call here.
        if (bc.isNoBall)
        {
            if (bc.isWicket && bc.outType == OUT_TYPE.RUNOUT)
            {
                activateUmpireCam();
                try
                {
                    // Wrapped so an analytics failure can't stop the coroutine before the stat
                    // updates and the changeState step further down.
                    GaRef.o.ga.LogEvent("Dismissal", Match.mmd.currentInnings.isAIBatting ? "AI" : "User", "Run Out", 1);
                }
                catch
                {
                    Debug.Log("Analytics log crashed at Dismissals");
                }
                UmpireDecisionPops.instance.popNOBALL();
                animator.SetInteger("DecisionAnim", noBallAnim);
                animator.SetTrigger("PlayAnim");
                yield return new WaitForSeconds(2/speedFactor + 0.2f);
                UmpireDecisionPops.instance.popFREEHIT();
                animator.SetInteger("DecisionAnim", freeHitAnim);
                animator.SetTrigger("PlayAnim");
                yield return new WaitForSeconds(2/speedFactor + 0.2f);
                UmpireDecisionPops.instance.popOUT();
                animator.SetInteger("DecisionAnim", outAnim);
                animator.SetTrigger("PlayAnim");
                yield return new WaitForSeconds(2/speedFactor + 0.2f);
                CamManager.cm.deactivateCutSceneCam(CamManager.cm.umpireCam.gameObject);
            }
            else if (bc.isWicket)
            {
                activateUmpireCam();
                UmpireDecisionPops.instance.popNOBALL();
                animator.SetInteger("DecisionAnim", noBallAnim);
                animator.SetTrigger("PlayAnim");
                yield return new WaitForSeconds(2/speedFactor + 0.2f);
                UmpireDecisionPops.instance.popFREEHIT();
                animator.SetInteger("DecisionAnim", freeHitAnim);
                animator.SetTrigger("PlayAnim");
                yield return new WaitForSeconds(2/speedFactor + 0.2f);
                CamManager.cm.deactivateCutSceneCam(CamManager.cm.umpireCam.gameObject);
            }
            else
            {
                activateUmpireCam();
                UmpireDecisionPops.instance.popNOBALL();
                animator.SetInteger("DecisionAnim", noBallAnim);
                animator.SetTrigger("PlayAnim");
                yield return new WaitForSeconds(2/speedFactor + 0.2f);
                UmpireDecisionPops.instance.popFREEHIT();
                animator.SetInteger("DecisionAnim", freeHitAnim);
                animator.SetTrigger("PlayAnim");
                yield return new WaitForSeconds(2/speedFactor + 0.2f);
                CamManager.cm.deactivateCutSceneCam(CamManager.cm.umpireCam.gameObject);
            }
        }
        else
        {
            // On a legal-delivery wicket the dismissal is logged only for run out, bowled and
            // catch; other out types skip logging but still get the out signal.
            if (bc.isWicket)
            {
                activateUmpireCam();
                try
                {
                    if (bc.outType == OUT_TYPE.RUNOUT)
                    {
                        GaRef.o.ga.LogEvent("Dismissal", Match.mmd.currentInnings.isAIBatting ? "AI" : "User", "Run Out", 1);
                    }
                    else if (bc.outType == OUT_TYPE.BOLD)
                    {
                        GaRef.o.ga.LogEvent("Dismissal", Match.mmd.currentInnings.isAIBatting ? "AI" : "User", "Bold", 1);
                    }
                    else if (bc.outType == OUT_TYPE.CATCH)
                    {
                        GaRef.o.ga.LogEvent("Dismissal", Match.mmd.currentInnings.isAIBatting ? "AI" : "User", "Catch", 1);
                    }
                }
                catch
                {
                    Debug.Log("Analytics log crashed at Dismissals");
                }
                UmpireDecisionPops.instance.popOUT();
                animator.SetInteger("DecisionAnim", outAnim);
                animator.SetTrigger("PlayAnim");
                yield return new WaitForSeconds(2/speedFactor + 0.2f);
                // Taken after the out signal and before updateBatsman further down runs for this
                // ball.
                Match.mmd.currentInnings.battingTeam.previousBatsman =
                    Match.mmd.currentInnings.battingTeam.currentBatsman;
                CamManager.cm.deactivateCutSceneCam(CamManager.cm.umpireCam.gameObject);
            }
        }

        // Tested apart from the blocks above, so a wide that is also flagged no-ball or wicket
        // shows its signal after theirs.
        if (bc.isWideBall)
        {
            activateUmpireCam();
            UmpireDecisionPops.instance.popWIDE();
            animator.SetInteger("DecisionAnim", wideBallAnim);
            animator.SetTrigger("PlayAnim");
            yield return new WaitForSeconds(2/speedFactor + 0.2f);
            CamManager.cm.deactivateCutSceneCam(CamManager.cm.umpireCam.gameObject);
        }

        // Clears every popped banner once all signals have played.
        UmpireDecisionPops.instance.hideAllAnimations();

        // For balls the bat never touched, the banners switch and the log records the chosen shot
        // name, or "No Shot Played" when no batting animation ran.
        if (!bc.isStruckByBat)
        {
            StadiumBanners.instance.assignMat(1);
            GaRef.o.ga.LogEvent("Missed Shots", Match.mmd.currentInnings.isAIBatting ? "AI" : "User",
                ballInfoHolder.ballchar.isBattingAnimationPlayed ? ballInfoHolder.ballchar.selectedShotName : "No Shot Played", 1);
        }
        Debug.Log("DotBall checking0");
        // Commentary plays only for legal, non-wicket balls while overManager.lastBall is set; the
        // reachedBoundary checks keep boundary runs out of the single and double lines.
        if (!bc.isNoBall && !bc.isWideBall && !bc.isWicket &&
            Match.mmd.currentInnings.overManager.lastBall != null)
        {
            Debug.Log("DotBall checking");
            if (bc.isDot)
            {
                Debug.Log("DotBall checked");
                CommentryAudio.ca.DotBall(Match.mmd.currentInnings.overManager.lastBall);
            }
            else if (bc.runScore == 1 && !bc.reachedBoundary)
            {
                CommentryAudio.ca.BattingSingle();
            }
            else if (bc.runScore == 2 && !bc.reachedBoundary)
            {
                CommentryAudio.ca.BattingDouble();
            }
        }
        // Records this ball in the over; everything below reads the over and player state as it
        // stands after this call.
        Match.mmd.currentInnings.overManager.UpdateBall(ballInfoHolder.ballchar);
        // An empty current over right after recording is treated as an over boundary, and the
        // event name follows overNo parity; overNo 4, for example, sends OnCustomEvenOver.
        if (Match.mmd.currentInnings.overManager.currentOver.balls.Count == 0)
        {
            if (Match.mmd.currentInnings.overManager.currentOver.overNo % 2 == 0)
            {
                if (checkIfEvenOddOverIsToBeShown())
                {
                    Debug.Log("SHOW EVEN");
                    NeocortexData.Neocortex.onCustomEventG("OnCustomEvenOver", NeocortexData.Neocortex.AdPlacement.AfterGame);
                }
                else
                {
                    Debug.Log("SKIP EVEN");
                }

            }
            else
            {
                if (checkIfEvenOddOverIsToBeShown())
                {

                    Debug.Log("SHOW ODD");
                    NeocortexData.Neocortex.onCustomEventG("OnCustomOddOver", NeocortexData.Neocortex.AdPlacement.AfterGame);
                }
                else
                {
                    Debug.Log("SKIP ODD");
                }

            }
        }

        if (Match.mmd.currentInnings.overManager.currentOver.balls.Count >= 5)
        {
            StadiumBanners.instance.assignMat(1);
        }
        Match.mmd.currentInnings.battingTeam.updateBatsman(ballInfoHolder.ballchar);
        Match.mmd.currentInnings.bowlingTeam.updateBowler(ballInfoHolder.ballchar);


        // Replays run for boundaries, wickets or three or more runs. skipByTime goes to
        // startPlayBack: 0.2 by default, and for bowled dismissals 1.8, 2.0 or 5.8 by bowler type.
        // Spin is tested first, so a bowler flagged both spin and fast gets 1.8.
        if (bc.reachedBoundary || bc.isWicket == true || bc.runScore > 2)
        {
            var skipByTime = 0.2f;
            if (bc.outType == OUT_TYPE.BOLD)
            {
                if (bc.bowler.info.ability.isSpinBowler)
                {
                    skipByTime = 1.8f;
                    Debug.Log("Spin: bowled", this);
                }
                else if (bc.bowler.info.ability.isFastBowler)
                {
                    skipByTime = 2.0f;
                    Debug.Log("Fast: bowled", this);
                }
                else if (bc.bowler.info.ability.isSFastBowler)
                {
                    skipByTime = 5.8f;
                    Debug.Log("SFast: bowled", this);
                }

            }
            Debug.Log("Bowled", this);
            // No replay while the tutorial is active or while Prefences reports replays off.
            if (Prefences.p.IsReplayActive() && TutorialManager.instance.isTutorialActive == false)
            {
                RecordManager.Instance.startPlayBack(skipByTime);
            }
        }

        // Waits one frame before the end-of-ball checks below.
        yield return 0;
        if (Match.mmd.currentInnings.overManager.lastBall.isWicket)
        {
        }

        if (Match.mmd.currentInnings.overManager.currentOver.balls.Count == 0)
        {
        }

        if (Match.mmd.currentInnings.overManager.currentOver.getBalls().Count > 1)
        {


            MyDebug.log("overCompleteScreen");
        }
        else
        {
            if (Match.mmd.currentInnings.overManager.lastBall.isWicket)
            {
            }
        }
        // Practice games and second innings go straight to the game-over check; a full game's
        // first innings only tests whether the innings is complete, and any other mode just logs.
        if (Match.mmd.gameMode.mode == Mode.PRACTICE)
        {
            MatchSummary.ms.checkGameOverAnShow();
        }
        else if (Match.mmd.gameMode.mode == Mode.FULLGAME)
        {
            if (Match.mmd.currentInnings.isFirstInnings == true)
            {
                checkInningComplete();
            }
            else
            {
                MatchSummary.ms.checkGameOverAnShow();
            }
        }
        else
        {
            MyDebug.log("Error");
        }
        
        // The 50 check comes first. A batsman already celebrated at 50 who reaches 100 falls to
        // the else branch and gets the 100 cut scene. One reaching 100 with neither flag set gets
        // the 50 scene this ball and the 100 scene after his next ball.
        var bat = Match.mmd.currentInnings.battingTeam.currentBatsman;
        if (bat.runsScored >= 50 && bat.hasCelebrated50 == false)
        {
            bat.hasCelebrated50 = true;
            CutSceneManager.csm.addCutScene(CurrentBatsman50Or100.instance);
        }
        else if (bat.runsScored >= 100 && bat.hasCelebrated100 == false)
        {
            bat.hasCelebrated100 = true;
            CutSceneManager.csm.addCutScene(CurrentBatsman50Or100.instance);
        }
        // Tells UmpireUpdate to save and end the phase; it stays false while any wait above is
        // pending.
        changeState = true;
        MyDebug.log("OUT_OFROUTINE");
    }

    /// <summary>
    /// Clears both phase flags, so the next UmpireUpdate call starts a new coroutine.
    /// </summary>
    public void resetUmpireBools()
    {
        changeState = false;
        startedCouritine = false;

    }

    private void checkInningComplete()
    {
        var innings = Match.mmd.currentInnings;
        // The innings completes at ten wickets or once overs.Count exceeds noOfOvers; with
        // noOfOvers 5 that happens at a count of 6. Both commentary lines play if both conditions
        // hold.
        if (innings.battingTeam.wicketsFallen >= 10 || innings.overManager.overs.Count > Match.mmd.noOfOvers)
        {
            innings.isComplete = true;
            if (innings.battingTeam.wicketsFallen >= 10)
            {
                CommentryAudio.ca.InningOverAllOut();
            }
            if(innings.overManager.overs.Count > Match.mmd.noOfOvers)
            {
                CommentryAudio.ca.InningOverOversFinished();
            }
            NeocortexData.Neocortex.onCustomEventG("OnCustomInningComplete", NeocortexData.Neocortex.AdPlacement.AfterGame);
            GaRef.o.InningComplete();
        }
    }

    /// <summary>
    /// Returns false when the innings is over by wickets or overs, or, outside a full game's first
    /// innings, when totalRuns has reached the target; the over ad event is then skipped.
    /// </summary>
    private bool checkIfEvenOddOverIsToBeShown()
    {
        var innings = Match.mmd.currentInnings;
        var returnValue = true;
        if (innings.battingTeam.wicketsFallen >= 10 || innings.overManager.overs.Count > Match.mmd.noOfOvers)
        {
            returnValue = false;
        }
        if(Match.mmd.currentInnings.isFirstInnings == false || Match.mmd.gameMode.mode != Mode.FULLGAME)
        {
            if(innings.overManager.totalRuns >= Match.mmd.target)
            {
                returnValue = false;
            }
        }
        return returnValue;
    }

    public void displayCorrectSheet()
    {
    }

    public void Serialise()
    {
        Debug.Log("<color=green>Serializing Data</color>");

        // Saves the whole MatchMakingData object to the file system under the MatchData id.
        RSManager.Serialize<GameObject>(MatchMakingData, kSerializationIDForMatchData,
            eSaveTarget.FILE_SYSTEM);
    }

    public void Deserialise()
    {
        // Without the marker written by UmpireUpdate nothing loads; with it, the MatchData save is
        // loaded and the opening camera is turned off.
        if (PlayerPrefs.GetString("ResumeMatchPossible") == "Yes")
        {
            Debug.Log("<color=green>Deserializing Data</color>");
            RSManager.Deserialize<GameObject>(kSerializationIDForMatchData);
            BeginningCamera.SetActive(false);
        }
    }
}
