/*
 * Chooses the next AI delivery: where it bounces, how much it spins or swings, and how fast it
 * travels. GenerateNextBall takes a new ball from the over manager and sets these values. It moves
 * the bounce marker and shows them on the bowling UI. getNextBall then fills the same ball with
 * the release point and type, so it has to follow GenerateNextBall.
 */
using UnityEngine;

public class BowlingAI : MonoBehaviour {

    public Transform bounceAt;
    BallChar bc;
    public static BowlingAI bAI;
    

    public float spinSwingValue;
    public float ballSpeed;
    public float fastestBallSpeed = 40;
    public float slowestBallSpeed = 20;

    public void Awake()
    {
        BowlingAI.bAI = this;
        // This reads BounceAt.bt, so that must already be set when this Awake runs.
        bounceAt = BounceAt.bt.transform;
    }

    public void GenerateNextBall()
    {
        bc = Match.mmd.currentInnings.overManager.getNewBall();
        Vector3 releasePos = BowlingAction.currentAction.getReleasePosition(BowlerManager.bm.bowlingSide);

        //// wicketPosition            
        Vector3 OFFWicketBowling = StdPositions.s.battingWicket.position + Vector3.right / 4* BowlerManager.bm.bowlingSide;

        //// widePosition     
        Vector3 widePosition = Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded ?
            StdPositions.s.widePositionLeft.position :
            StdPositions.s.widePositionRight.position;

        // When bowling to right handed use left side widePosition

        Vector3 groundReleasePos = BowlingAction.currentAction.getReleasePosition(BowlerManager.bm.bowlingSide);
        groundReleasePos.y = 0;

        // The first interpolation picks a line between the off-wicket point and the wide point, at
        // up to 80% of the way to the wide point. The second places the bounce 60–80% of the way
        // from the grounded release point to that line.
        Vector3 bounceWiskitAndWide = Vector3.Lerp(OFFWicketBowling, widePosition, UnityEngine.Random.Range(0f, 0.8f));
        bounceWiskitAndWide = Vector3.Lerp(groundReleasePos, bounceWiskitAndWide, UnityEngine.Random.Range(0.6f, 0.8f));
        bounceWiskitAndWide.y = 0;

        // Integer Range(0, 7) gives 0 to 6, so this fixed, straighter line is bowled about once
        // every seven balls.
        if (UnityEngine.Random.Range(0, 7) == 4)
        {
            MyDebug.log("Ocassionally bowl a wicketTowicket bowl");
            bounceWiskitAndWide = Vector3.Lerp(OFFWicketBowling, widePosition, 0.1f);
            bounceWiskitAndWide = Vector3.Lerp(groundReleasePos, bounceWiskitAndWide, 0.8f);
        }
        
        PlayerAbility ability = Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability;
        bounceAt.position = bounceWiskitAndWide;

        spinSwingValue = UnityEngine.Random.Range(ability.minTurn*5, ability.maxTurn*5);        
        // This keeps the sign and grows faster than linearly. For example, 5 becomes (5 + 2) × 5 /
        // 35 = 1, -5 becomes -1, and 10 becomes 12 × 10 / 35 ≈ 3.43.
        spinSwingValue = (Mathf.Abs(spinSwingValue) + 2) * spinSwingValue / 35;

        // The float Range gives a speed between 20 and 40 with the default field values.
        ballSpeed = UnityEngine.Random.Range(slowestBallSpeed, fastestBallSpeed);

        BowlingUser.bUI.setBowlingUITo(bounceAt.position, ballSpeed, spinSwingValue);
    }

    public BallChar getNextBall()
    {
        // Medium-fast and super-fast bowlers send a pace ball; any other bowler is sent as BallType.Spin.
        bc.setBallChar(BowlingAction.currentAction.getReleasePosition(BowlerManager.bm.bowlingSide), bounceAt.position, Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isFastBowler || Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isSFastBowler ? BallType.Fast : BallType.Spin, this.spinSwingValue, ballSpeed);
        // Returns the same instance taken in GenerateNextBall, now filled in.
        return bc;
    }
}
