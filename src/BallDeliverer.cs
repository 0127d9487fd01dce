/*
 * Describes one delivery and moves the ball along it. BallChar holds the launch data and outcome
 * flags, and turns them into runs and a status text. BallDeliverer takes the next BallChar from
 * the bowling AI or the user and hands that same object to the ball's BallInformationHolder, which
 * later flags bounces and boundaries on it. It then solves a launch angle and places the ball on
 * an analytic path each fixed step until a bat hit frees it. The timing and position helpers read
 * vx2, vy2 and directionXZ, so they only hold after deliverBall2 has run.
 */
using System.Collections;
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

[RuntimeSerializableAttribute(null, true, false)]
[System.Serializable]
public class BallChar{

    public int ballNo;
    public Vector3 balledFrom;
    public Vector3 bouncePosition;
    public Vector3 bouncePosAfterHit;
    public BallType balltype;
    public float spinSwingValue;
    public float speed;
    public Vector3 finalPosition;
    public Vector3 positionNextToStumps;
    public Vector3[] finalPath;

    /// <summary>
    /// A boundary is a six only when the ball got there without touching ground. hasBounced counts
    /// only ground collisions during the ballHitTravelling_5 state, so the pitch bounce does not
    /// count.
    /// </summary>
    public bool isSix { get { if(reachedBoundary && !hasBounced) return true; else return false;} }
    public bool isFour { get { if(reachedBoundary && hasBounced) return true; else return false;} }
    public bool isDot { get { return getScore() == 0;} }

    public bool isTweening;


    public bool isFreeHit;
    public bool isNoBall;
    public bool isWideBall;
    public bool isStruckByBat;
    public bool isBattingAnimationPlayed;
    public string selectedShotName;
    public bool isHitByLeg;
    public bool wouldHitWicketIfContinued;
    public bool isPowerBall;
    public int runScore;
    public bool reachedBoundary;
    public bool hasBounced;
    public int numberOfTimesBounced;
    public bool isWicket;
    public OUT_TYPE outType;

    public Player bowler;
    public Player batsman;
    public Player fieldedBy;

    public Vector3 fieldedAt;
    public Vector3 userSwipe;
    public bool userSwipeAccepted;
    public bool isSpecialShot;

    /// <summary>
    /// Total runs, extras included; on a boundary runScore is ignored. Example: a bounced boundary
    /// off a no ball gives 4 + 1 = 5, a run out on a wide with one run gives 1 + 1 = 2, and any
    /// other wicket gives 0.
    /// </summary>
    public int getScore(){
        if(!isWicket){
            if(reachedBoundary) return (isSix ? 6 : 0) + (isFour ? 4 : 0) + (isNoBall ? 1 : 0) + (isWideBall ? 1 : 0);
            else return runScore + (isNoBall ? 1 : 0) + (isWideBall ? 1 : 0);
        }else{
            int returnValue = 0;
            switch(outType){
                case OUT_TYPE.BOLD:
                case OUT_TYPE.CATCH:
                case OUT_TYPE.LBW:
                case OUT_TYPE.BOLD_CATCH_LBW: returnValue = 0;
                    break;
                case OUT_TYPE.RUNOUT: returnValue = runScore + (isWideBall ? 1 : 0) + (isNoBall ? 1 : 0);
                    break;
            }
            return returnValue;
        }
    }

    /// <summary>
    /// Short scoreboard text. Examples: Nb+4 for a bounced boundary off a no ball, Wd+2 or just Wd
    /// for a wide with 2 runs or none, 0 for a legal dot, and W+Nb+1 for a run out on a no ball
    /// with one run.
    /// </summary>
    public string ballStatus() {
        if(!isWicket){
            if(reachedBoundary) return (isNoBall ? "Nb+" : string.Empty) + (isWideBall ? "Wd+" : string.Empty) + (isSix ? "6" : string.Empty) + (isFour ? "4" : string.Empty);
            else{
                string s = string.Empty;
                s = s + (isNoBall ? "Nb" : string.Empty) + (isWideBall ? "Wd" : string.Empty);
                if(isWideBall || isNoBall) s+= runScore != 0 ? "+" + runScore.ToString() : string.Empty;
                else s += runScore.ToString();
                return s;
            }
        }else{
            string s = string.Empty;
            switch(outType){
                case OUT_TYPE.BOLD:
                case OUT_TYPE.CATCH:
                case OUT_TYPE.LBW: s = "W"; break;
                case OUT_TYPE.BOLD_CATCH_LBW: s = "W"; break;
                case OUT_TYPE.RUNOUT: s = "W" + (isWideBall ? "+Wd" : string.Empty) + (isNoBall ? "+Nb" : string.Empty) + ( runScore == 0 ? string.Empty : "+" + runScore.ToString() ); break;
            }

            return s;
        }
    }

    public bool isSingle(){
        return runScore == 1;
    }

    public bool isDouble(){
        return runScore == 2;
    }

    /// <summary>
    /// Runs credited to the batsman: the total less one for each wide or no ball, so Nb+4 gives 5 -
    /// 1 = 4.
    /// </summary>
    public int getBatsmanScore(){
        return getScore() - (isWideBall ? 1 : 0) - (isNoBall ? 1 : 0);
    }

    public static BallChar createNewBall(Vector3 balledFrom, Vector3 bouncePosition, BallType bt, float spinSwing, float speed,bool isFreeHit){
        BallChar b = new BallChar();
        b.balledFrom = balledFrom;
        b.bouncePosition = bouncePosition;
        b.balltype = bt;
        b.spinSwingValue = spinSwing;
        b.speed = speed;
        b.isFreeHit = isFreeHit;

        //extras
        b.isWideBall = false;
        b.isNoBall = false;
        b.isStruckByBat = false;
        b.isBattingAnimationPlayed = false;
        b.selectedShotName = string.Empty;

        //bouncing
        b.numberOfTimesBounced = 0;
        b.hasBounced = false;

        b.reachedBoundary = false;
        b.isPowerBall = false;
        b.isHitByLeg = false;
        b.wouldHitWicketIfContinued = false;
        b.runScore = 0;
        return b;
    }

    /// <summary>
    /// Reuses this object for a new delivery. It resets the launch data and the per-ball flags, but
    /// keeps isFreeHit, isWicket, outType, the players and the swipe data from before.
    /// </summary>
    public void setBallChar(Vector3 balledFrom,Vector3 bouncePosition, BallType bt, float spinSwing,float speed){
        this.balledFrom = balledFrom;
        this.bouncePosition = bouncePosition;
        this.balltype = bt;
        this.spinSwingValue = spinSwing;
        this.speed = speed;
        this.isWideBall = false;
        this.isNoBall = false;
        numberOfTimesBounced = 0;
        isStruckByBat = false;
        isBattingAnimationPlayed= false;
        selectedShotName = string.Empty;
        hasBounced = false;
        reachedBoundary = false;
        isPowerBall = false;
        isHitByLeg = false;
        wouldHitWicketIfContinued = false;
        this.runScore = 0;
        MyDebug.log(" From: " + balledFrom +" Bounce: "+bouncePosition+ "speed: "+speed);
    }


}

public class BallDeliverer : MonoBehaviour {

    public static BallDeliverer bd;
    public BallChar ballChar;
    public Transform ball;

    public Transform StumpsPosition;

    public Transform finalBallPosition;

    public float bounceSettings = 0.5f;
    public float timeInFlightSinceBowled=0;

    void Awake(){
        bd = this;
    }

    public IEnumerator TestBowling(){
        while(true){
            yield return new WaitForSeconds(3.5f);
            beforeDeliverBall();
            yield return 0;
            Vector3 releasePosition = (transform.position+new Vector3(1,2,1));
            deliverBall();
        }
    }


    /// <summary>
    /// In CHASETARGET the AI supplies the ball. In FULLGAME the bowler's speed range is clamped to
    /// 10..40 first (a max of 45 becomes 40), and isAIBowling picks AI or user. Any other mode only
    /// logs, and whatever ballChar already holds is bowled again.
    /// </summary>
    public void deliverBall(){

        if(Match.mmd.gameMode.mode == Mode.CHASETARGET){
            MyDebug.log("ChaseTarget");
            ballChar = BowlingAI.bAI.getNextBall();
        }else if(Match.mmd.gameMode.mode == Mode.FULLGAME){

            PlayerAbility p =  Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability;

            BowlingAI.bAI.fastestBallSpeed = Mathf.Clamp(p.maxBowlingSpeed,10,40);
            BowlingAI.bAI.slowestBallSpeed = Mathf.Clamp(p.minBowlingspeed,10,40);


            MyDebug.log("FullGame");
            if(Match.mmd.currentInnings.isAIBowling){
                ballChar = BowlingAI.bAI.getNextBall();
            }else{

                 ballChar = BowlingUser.bUI.getNextBall();
            }

        }else MyDebug.log("noneError");


        Vector3 bouncePosition = ballChar.bouncePosition;
        deliverBall2(ballChar);
    }

    /// <summary>
    /// Call this before deliverBall: moveBall's MovePosition needs a kinematic ball, and an
    /// isBallTravellingFreely still set from the last hit would end moveBall on its first step.
    /// </summary>
    public void beforeDeliverBall(){
        BallInformationHolder.ballInfo.resetRigidBall();
        BallInformationHolder.ballInfo.isBallTravellingFreely = false;
    }

    /// <summary>
    /// Solves the launch angle that lands the ball on bouncePosition at the given speed, with x the
    /// ground distance and y the height change; of the two roots the flatter one is kept. Example:
    /// x = 20, y = 0, v = 20 gives about 75 and 15 degrees; 15 is used, so vx2 ≈ 19.32 and vy2 ≈
    /// 5.18.
    /// </summary>
    private void deliverBall2(BallChar ballCharToDeliver){

        ballChar = ballCharToDeliver;
        ball.position = ballChar.balledFrom;
        ball.GetComponent<BallInformationHolder>().ballchar = ballChar;

        Vector3 originOnGround = ballChar.balledFrom;
        Vector3 bounceOnGround = ballChar.bouncePosition;
        originOnGround.y = 0;
        bounceOnGround.y = 0;

        float distanceBwOriginAndBounce = (Vector3.Distance(originOnGround,bounceOnGround));
        float heightDifferenceBwOriginAndBounce = (ballChar.bouncePosition.y - ballChar.balledFrom.y);

        // Must stay equal to the 10 behind the 5*t*t and 10*t terms in ballPositionAtTime, or the
        // path will not pass through the bounce point.
        double g = 10;          // Gravitational Acceleration
        double x = distanceBwOriginAndBounce;
        double y = heightDifferenceBwOriginAndBounce;
        double v = ballChar.speed;
        MyDebug.log("Values, X= "+x+", Y= "+y+", V= " + v+ "m/s :: "+v * 3.6f+ "km/h", this);

        // If the speed cannot reach the bounce point, the value under the root is negative and
        // Math.Sqrt gives NaN, as do both angles.
        double sqrt = (System.Math.Sqrt(v*v*v*v - g*( g*x*x +2*y*v*v)));
        float theta = 57.29578f * (float) System.Math.Atan(((v*v) + sqrt) / (g*x));

        float theta2 = 57.29578f * (float) System.Math.Atan(((v*v) - sqrt) / (g*x));

        float launchAngle = theta<theta2? theta : theta2 ;

        vx2 = (float)v*Mathf.Cos(launchAngle*Mathf.Deg2Rad);
        vy2 = (float)v*Mathf.Sin(launchAngle*Mathf.Deg2Rad);
        MyDebug.log("Theta:::::::: "+ theta +"  :: "+ theta2, this);

        directionXZ = (ballChar.bouncePosition-ballChar.balledFrom);

        MyDebug.log("BouncePos:"+ ballChar.bouncePosition+ "  BalledFromPos:"+ ballChar.balledFrom );
        directionXZ.y = 0f;
        directionXZ.Normalize();
        directionXZ = directionXZ.normalized;
        // Marker where the ball crosses z = 10 after bouncing; a bounce at or past z = 10 puts it
        // at the origin.
        finalBallPosition.position = ballPositionAtZ(10);
        time = (ballChar.bouncePosition.z - ballChar.balledFrom.z)/ballChar.speed;
        StartCoroutine(moveBall());
    }

    /// <summary>
    /// Step i places the ball at the path position for i × fixedDeltaTime, so its pace follows the
    /// physics step, not the frame rate. Dust is emitted once, when z first passes the bounce z.
    /// The loop ends when a bat hit sets isBallTravellingFreely or when z exceeds 50.
    /// </summary>
    public System.Collections.IEnumerator moveBall(){
        int i = 0;
        bool isBounced = false;
        ball.position = ballChar.balledFrom;
        while(true){
            if(BallInformationHolder.ballInfo.isBallTravellingFreely){
                break;
            }


            i++;
            timeInFlightSinceBowled = i*Time.fixedDeltaTime;
            ball.GetComponent<Rigidbody>().MovePosition(ballPositionAtTime(timeInFlightSinceBowled));
            if(!isBounced){
                 if(ball.position.z > ballChar.bouncePosition.z ){
                    isBounced = true;
                    BallDustParticle.instance.emitDustEffect();

                }
            }

            yield return new WaitForFixedUpdate();

            if(ball.position.z > 50 ) break;

           }
        yield return 0;
    }

    /// <summary>
    /// Before the bounce time the ball moves along directionXZ at vx2, with height vy2·t − 5t²
    /// above the release height. After it, the vertical impact speed vy2 − 10·tb is negated into a
    /// rebound scaled by pitchBounceFactor. Height then restarts from 0 rather than from
    /// bouncePosition.y, and the ground direction is spun.
    /// </summary>
    public Vector3 ballPositionAtTime(float t){
        Vector3 p;
        if(t<timeToReachBouncePos()){
            p=(ballChar.balledFrom) + vx2*directionXZ*t;
            if(ballChar.balltype==BallType.SWING){
                // The swing offset in x follows half a sine over the release-to-bounce z range:
                // zero at both ends, largest midway, and toward −x for a positive spinSwingValue.
                // Its size is spinSwingValue × 0.48, scaled down for bounces under 17 units from
                // release in z; a bounce 8.5 units out halves it.
                p.x+=-Mathf.Sin(Mathf.Lerp(0,Mathf.PI,Mathf.InverseLerp(ballChar.balledFrom.z,ballChar.bouncePosition.z , p.z)))*ballChar.spinSwingValue*0.32f*1.5f*Mathf.InverseLerp(ballChar.balledFrom.z, ballChar.balledFrom.z+17, ballChar.bouncePosition.z);
            }

            p.y=vy2*t - 5*t*t + ballChar.balledFrom.y;
        }else{
            float vy3 = -(vy2-10*(timeToReachBouncePos()));
            var t2 = t-timeToReachBouncePos();
            p = (ballChar.bouncePosition + (vx2*spinnedDirection(directionXZ)*((t2))));
            p.y = vy3*((t2)*Stadium.instance.pitchBounceFactor) - (5 * (t2 ) * (t2 ));
        }

        return p;
    }

    /// <summary>
    /// Turns a ground direction about the vertical by 6.4 degrees per unit of spinSwingValue; a
    /// positive value turns +z toward +x.
    /// </summary>
    public Vector3 spinnedDirection(Vector3 d){

        return Quaternion.AngleAxis(20*ballChar.spinSwingValue*0.32f,Vector3.up)*d;

    }

    public Vector3 ballPositionAtZ(float z){
        if(z>ballChar.bouncePosition.z){
            float t = timeToReachZfromBouncePosition(z);
            return ballPositionAtTime(t + timeToReachBouncePos ());
        }else return Vector3.zero;
    }


    private float vx2, vy2;

    public float timeToReachBouncePos(){
        return (timeToReachZfromBalledPosition (ballChar.bouncePosition.z));
    }

    /// <summary>
    /// The pre-bounce time scales the straight release-to-bounce ground vector to the z covered and
    /// divides its length by vx2, ignoring swing; past the bounce, the post-bounce time is added.
    /// Example: release at z 0 and bounce at z 15 straight ahead, so z = 6 gives 6 / vx2. v.z is a
    /// divisor, so release and bounce z must differ.
    /// </summary>
    public float timeToReachZfromBalledPosition(float z) {
        float t = 0;
        if (z > ballChar.bouncePosition.z) {
            t = timeToReachZfromBouncePosition (z);
        }
        Vector3 v = ballChar.bouncePosition - ballChar.balledFrom;
        v.y = 0;
        v = v * (Mathf.Min(z, ballChar.bouncePosition.z)-ballChar.balledFrom.z)/(v.z);
        return v.magnitude/vx2 + t ;


    }

    /// <summary>
    /// Divides the z distance by the z part of the spun ground velocity; a z short of the bounce
    /// gives a negative time while that part is positive.
    /// </summary>
    public float timeToReachZfromBouncePosition(float z){
        return (z-ballChar.bouncePosition.z)/(spinnedDirection(directionXZ)*vx2).z;
        //(direction of ball * velocity of ball along XZ plane).z gives the change in distance along z axis
    }

    public float timeToReachFinalPositionFromBouncePosition(float z){
        return timeToReachZfromBouncePosition (finalBallPosition.position.z);
    }

    public float timeToReachZ2fromZ1(float z2,float z1){
        return (timeToReachZfromBalledPosition(z2) - timeToReachZfromBalledPosition(z1));
    }

    public float timeToReachFinalPositionFromZ(float z)
    {
        return timeToReachZ2fromZ1(finalBallPosition.position.z,z);
    }

    private float time;

    float distXZtoBouncePos;
    Vector3 directionXZ;

}
