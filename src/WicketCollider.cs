using System.Collections;
using UnityEngine;

/// <summary>
/// Stumps trigger volume. A ball entering it while a delivery is live is treated as bowled.
/// </summary>
public class WicketCollider : MonoBehaviour
{
    public static WicketCollider wcl;
    public Animator wickets;
    bool isBroken;

    private void Awake()
    {
        wcl = this;
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Enter, exit and stay all run the same check; collisionCode acts on the first of them only,
    /// until resetWickets readies the stumps for the next ball.
    /// </summary>
    private void OnTriggerEnter(Collider c)
    {
        MyDebug.log("Wicket ::: OnTriggerEnter " + c.gameObject.tag, this);
        collisionCode(c);
    }
    void OnTriggerExit(Collider c)
    {
        MyDebug.log("Wicket ::: OnTriggerExit " + c.gameObject.tag, this);
        collisionCode(c);
    }

    private void OnTriggerStay(Collider c)
    {
        collisionCode(c);
    }
    public void collisionCode(Collider c)
    {
        // Acts only while the match is running and the innings is in state "balldelivered_3"; the
        // state changes to "Umpire_8" about 4 s later.
        if (GameManager.gm.currentState == "MatchRunning1" &&
            Match.mmd.currentInnings.inningStates == ("balldelivered_" + 3)
            && c.gameObject.tag == "ball" && !isBroken)
        {
            isBroken = true;
            Debug.Log("SetToBowled");
            // On a no-ball or free hit the stumps still break and players react, but no dismissal
            // is recorded. A run out already recorded by a stumping keeps its type.
            if (!BallInformationHolder.ballInfo.ballchar.isNoBall &&
                !BallInformationHolder.ballInfo.ballchar.isFreeHit)
            {
                if (!BallInformationHolder.ballInfo.ballchar.isWicket)
                {
                    BallInformationHolder.ballInfo.ballchar.outType = OUT_TYPE.BOLD;
                }
                Match.mmd.currentInnings.battingTeam.currentBatsman.isOut = true;
                Match.mmd.currentInnings.battingTeam.currentBatsman.deliveryWhichGotUOut =
                    BallInformationHolder.ballInfo.ballchar;
                BallInformationHolder.ballInfo.ballchar.isWicket = true;
            }
            StadiumBanners.instance.assignMat(4);
            WicketKeeperManager.wkm.resetVariables();
            FieldManager.fm.makeAllFieldersClap();

            WicketKeeperManager.wkm.keeper.animator.SetBool("WK_CatchTrigger", false);
            WicketKeeperManager.wkm.keeper.animator.SetBool("WK_StumpTrigger", false);
            Match.mmd.currentInnings.bowlingTeam.currentBowler.animator.SetTrigger("BL_Celebration");
            WicketKeeperManager.wkm.keeper.animator.SetTrigger("WK_appeal");
            wickets.SetTrigger("WicketBreakCenter");

            SfxPlayer.sp.playSound(SfxClips.sp.commBowled);
            SfxPlayer.sp.playSound(SfxClips.sp.Drums[0], 0.6f);
            BatsmanMoveControlPannel.bmc.hideStrafeControls();
            StartCoroutine(switchToUmpire());
        }
    }

    /// <summary>
    /// Delay lets the stump-break and celebration animations play before the umpire phase starts.
    /// </summary>
    public IEnumerator switchToUmpire()
    {
        yield return new WaitForSeconds(4f);
        Match.mmd.currentInnings.inningStates = "Umpire_8";
    }

    /// <summary>
    /// ResetTrigger clears any pending break so the reset is not followed by another break.
    /// </summary>
    public void resetWickets()
    {
        isBroken = false;
        wickets.ResetTrigger("WicketBreakCenter");
        wickets.SetTrigger("ResetWicket");
    }

    /// <summary>
    /// Marks the ball as a run out before calling collisionCode, which adds the shared stump-break
    /// effects and, when its conditions hold, gives the striker out.
    /// </summary>
    public void collisionFromStumping(Collider c)
    {
        MyDebug.log("collisionFromStumping");
        StadiumBanners.instance.assignMat(4);
        SfxPlayer.sp.playSound(SfxClips.sp.commOut);
        StadiumBanners.instance.assignMat(0);

        BallInformationHolder.ballInfo.ballchar.isWicket = true;
        BallInformationHolder.ballInfo.ballchar.outType = OUT_TYPE.RUNOUT;

        SfxPlayer.sp.playSound(SfxClips.sp.Drums[0], 0.6f);
        Player runner = Match.mmd.currentInnings.battingTeam.currentBatsman;
        runner.cancelGoToPosition();
        runner.animator.speed = 1;

        runner = Match.mmd.currentInnings.battingTeam.runner;
        runner.cancelGoToPosition();
        runner.animator.speed = 1;

        collisionCode(c);
    }
}
