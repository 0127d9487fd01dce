/*
 * Sits on the ball, tracks its recent positions and turns the batsman's swipe into physics. In
 * each fixed step of MatchRunning1, while no recording plays, it casts rays ahead of and behind
 * the last step to find bat contact for debug lines. It then tests the chosen shot's hit window;
 * inside it, the rigidbody is freed and given one velocity change built from swipe timing, batsman
 * power and the shot. The hit also advances the innings state and logs analytics. Collisions and
 * Update flag bounces and boundaries on the shared BallChar, and iTweenLobFromTo throws the ball
 * in an arc.
 */
using UnityEngine;

public class BallInformationHolder : MonoBehaviour {

    public static BallInformationHolder ballInfo;

    public Transform tempBallParentForTween;

    public Vector3 lastPositionFixedUpdate;
    public Vector3 speedCalculatedByUpdate;
    public Vector3 lastPostionUpdate;


    /// <summary>
    /// Speed over the current frame: the distance from the position stored in the last LateUpdate,
    /// divided by deltaTime. While time is paused it returns a fixed large value instead of
    /// dividing by zero.
    /// </summary>
    public float actualSpeed{
        get{
            if(Time.timeScale != 0)  return Vector3.Distance(transform.position, lastPostionUpdate)/Time.deltaTime;
            else{
                return 10000000;
            }
        }
    }


    TrailRenderer trailRenderer;
    public BallChar ballchar;


    void Awake(){
        myTransform = transform;
        trailRenderer = GetComponent<TrailRenderer>();
        lastPositionFixedUpdate = transform.position;
        lastPostionUpdate = transform.position;
        ballInfo = this;
    }


    /// <summary>
    /// Counts ground contacts only during ballHitTravelling_5, on the BallChar shared with
    /// BallDeliverer. hasBounced there decides four versus six, and numberOfTimesBounced goes to
    /// the four commentary.
    /// </summary>
    void OnCollisionEnter(Collision c){
        if(Match.mmd.currentInnings.inningStates == "ballHitTravelling_5"){
            if(c.gameObject.tag == "ground"){
                ballInfo.ballchar.hasBounced = true;
                ballInfo.ballchar.numberOfTimesBounced ++;
                MyDebug.log("Ball__HAS_BOUNCED");
            }
        }

    }


    void LateUpdate () {
        lastPostionUpdate= transform.position;

    }


    public Transform myTransform;
    public Vector3 direction;
    public Vector3 ballPositionWhenSwiped;

    Vector3 point;
    Ray ray2;
    float distanceFromLine;
    Ray ray = new Ray();
    RaycastHit rInfoExpol = new RaycastHit();
    RaycastHit rInfoInter = new RaycastHit();

    Vector3 extraPoint ;
    Vector3 extraNormal;
    Vector3 extraDir ;

    Vector3 pointOnCenterLine =Vector3.zero;
    float idealZ= 3f;
    float maxDeviationFromIdeal = 5.2f;

    float maxForceToHit = 50f;

    public Vector3 ForceVelocityChange;
    public float forceMagnitude;
    public float breakSegments = 10;

    public AnimationCurve hitTimingEASY, hitTimingMEDIUM, hitTimingHARD;
    AnimationCurve currentCurve;

    public bool checkIfWicketWillHitOnCurrentPath(){
        return false;
    }


    /// <summary>
    /// Set by a bat hit and cleared by BallDeliverer.beforeDeliverBall; while it is true, moveBall
    /// stops steering the ball.
    /// </summary>
    public bool isBallTravellingFreely= false;

    public Vector3 batBeginPos, batEndPos;
    public Quaternion batBeginRotation, batEndRotation;
    public Vector3 ballBeginPos, ballEndPos;

    /// <summary>
    /// Puts the ball under script control (kinematic, no gravity, still and unrotated), ready for
    /// BallDeliverer.moveBall.
    /// </summary>
    public void resetRigidBall(){
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().rotation = Quaternion.identity;
    }
    public void setAsFreeFlowingRigidBody(){

        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Rigidbody>().useGravity = true;
    }



    void FixedUpdate () {

        if(GameManager.gm == null)  Debug.Log("GameManager.gm == null");
        if(RecordManager.Instance == null)  Debug.Log("RecordManager.Instance == null");

        if(GameManager.gm.currentState == "MatchRunning1"){
            if(!RecordManager.Instance.isPlaying){
                interpolateTransformAndDetectCollision();

                // The ray points along the ball's last fixed step. The first cast looks ahead from
                // the current position; on a bat, it keeps the hit point, surface normal and
                // direction for the reflection below.
                ray.direction = transform.position-lastPositionFixedUpdate;

                Debug.DrawLine(ray.origin, ray.direction + ray.origin ,Color.black);
                ray.origin = transform.position;
                if(Physics.Raycast(ray, out rInfoExpol,ray.direction.magnitude)){

                    if(rInfoExpol.collider.tag != "wicket"){
                        if(rInfoExpol.collider.tag != "ground"){
                            if(rInfoExpol.collider.tag=="bat"){


                                extraPoint = rInfoExpol.point;
                                extraNormal = rInfoExpol.normal;
                                extraDir = ray.direction;


                            }
                        }
                    }
                }
                // Reversed, the ray looks back along the step just taken, catching a bat the ball
                // has already passed. On a hit, the reflection is stored for the green debug ray
                // drawn in Update.
                ray.direction = -ray.direction;

                if(BatFace.bf != null){
                    Debug.DrawLine(BatFace.bf.topEdge.position, BatFace.bf.botEdge.position,Color.blue);
                    Debug.DrawLine(pointOnCenterLine,point);
                }

                if(Physics.Raycast(ray , out rInfoInter,ray.direction.magnitude)){

                    if(rInfoInter.collider.tag == "bat") {
                        point=rInfoInter.point;

                        ray2 =new Ray(BatFace.bf.topEdge.position ,Vector3.Normalize(BatFace.bf.botEdge.position - BatFace.bf.topEdge.position));
                        // The dot product with the unit top-to-bottom edge direction gives how far
                        // along the bat's line the contact lies; adding that to the top edge gives
                        // the nearest point on the line.
                        distanceFromLine  = Vector3.Dot(ray2.direction, (point-ray2.origin));
                        pointOnCenterLine= ray2.origin + (ray2.direction * distanceFromLine);
                        MyDebug.log("Distance From Line");
                        Debug.DrawLine(pointOnCenterLine,point);
                        Vector3 reflectedRay = Vector3.Reflect(extraDir,extraNormal);
                        batHitPoint = extraPoint;
                        batReflectedRay = reflectedRay;
                        Debug.DrawRay(extraPoint,reflectedRay,Color.green );
                        if(reflectedRay.magnitude < (0.05f))  reflectedRay = -Vector3.forward;
                        MyDebug.log(" InterpolateHit Bat");

                    }
                }

                lastPositionFixedUpdate = ballInfo.myTransform.position;


                // A positive maxShotScore means a shot is selected and not yet played.
                if(ShotSelector.ss.maxShotScore >0){
                    Vector3 ballPos = transform.position;

                    // Hit window: the ball has passed the selected shot's cube in z but not the
                    // batting wicket, the shot is not flagged wontHitFinally, and the swipe was
                    // made with the ball strictly between z -6 and 5.
                    if(transform.position.z > ShotSelector.ss.maxScoreShot.cube.position.z && !ShotSelector.ss.maxScoreShot.wontHitFinally && ballInfo.ballPositionWhenSwiped.z > -6f){
                        if(transform.position.z < StdPositions.s.battingWicket.position.z && ballInfo.ballPositionWhenSwiped.z < 5) {

                            SfxPlayer.sp.playSound(SfxClips.sp.BatHit);
                            setAsFreeFlowingRigidBody();
                            // Velocities are cleared after freeing the body, so the single
                            // VelocityChange below sets all of the post-hit motion.
                            Rigidbody r = GetComponent<Rigidbody>();
                            r.velocity = Vector3.zero;
                            r.angularVelocity = Vector3.zero;
                            r.rotation = Quaternion.identity;

                            // The timing curve follows match difficulty; an AI batsman takes the
                            // easy curve.
                            if(Match.mmd.difficulty == "EASY") currentCurve = hitTimingEASY;
                            else if(Match.mmd.difficulty == "MEDIUM") currentCurve = hitTimingMEDIUM;
                            else currentCurve = hitTimingHARD;
                            if(Match.mmd.currentInnings.isAIBatting) currentCurve = hitTimingEASY;

                            // Timing error is the distance of the swipe z from idealZ as a share
                            // of maxDeviationFromIdeal. Example: a swipe at z 0.4 gives |3 - 0.4|
                            // / 5.2 = 0.5, and the curve's value at 0.5 scales maxForceToHit and
                            // the batsman's power.
                            float ip = Mathf.Abs(idealZ - ballInfo.ballPositionWhenSwiped.z)/maxDeviationFromIdeal;
                            float op = currentCurve.Evaluate(Mathf.Abs(idealZ - ballInfo.ballPositionWhenSwiped.z)/maxDeviationFromIdeal);
                            Debug.Log("Curve Evaluation Input ------->> " + ip +"   <----", this);
                            Debug.Log("Curve Evaluation Output------->> " + op +"   <----", this);

                            forceMagnitude = op * maxForceToHit * Match.mmd.currentInnings.battingTeam.currentBatsman.power;
                            // For an AI batsman, the timing is replaced by a random point between
                            // 0.05 and 0.7 on the medium curve.
                            if(Match.mmd.currentInnings.isAIBatting) {forceMagnitude = hitTimingMEDIUM.Evaluate(Random.Range(0.05f,0.7f)) * maxForceToHit*Match.mmd.currentInnings.battingTeam.currentBatsman.power ;}
                            forceMagnitude *= ShotSelector.ss.maxScoreShot.maxForce;
                            Debug.Log(forceMagnitude);

                            // Swipe x and y become a flat unit direction in x and z. y is then the
                            // tangent of a random elevation within the shot's range, so the ground
                            // part stays 1. Example: 45 degrees gives y = 1 and a length of about
                            // 1.41, so the velocity change is about 1.41 × forceMagnitude.
                            Vector3 dir= new Vector3(ShotSelector.ss.playerSwipeDirection.x,0,ShotSelector.ss.playerSwipeDirection.y).normalized;
                            dir.y =Mathf.Tan(Random.Range(ShotSelector.ss.maxScoreShot.minElevation,ShotSelector.ss.maxScoreShot.maxElevation)*Mathf.Deg2Rad);
                            ForceVelocityChange = dir * forceMagnitude;

                            GetComponent<Rigidbody>().AddForce(ForceVelocityChange,ForceMode.VelocityChange);
                            CommentryAudio.ca.goodHit(ForceVelocityChange);
                            GaRef.o.PlayingScreen();
                            Debug.Log( " Timing = "+ (Mathf.Abs(idealZ - ballInfo.ballPositionWhenSwiped.z)/maxDeviationFromIdeal).ToString());
                            #region  timing
                            // Timing label from the swipe z; within the hit window (-6 < z < 5),
                            // only Very Early, Early, Perfect and Late can occur.
                            float v = ballInfo.ballPositionWhenSwiped.z;
                            string q = "";
                            if(v < -6) q = "Very very Late";
                            else if(v < -2.26f) q = "Very Early";
                            else if(v < 1.7) q = "Early";
                            else if(v < 3.8) q = "Perfect";
                            else if(v < 5.6) q = "Late";
                            else if(v < 7.61) q = "Very Late";

                            GaRef.o.ga.LogEvent(new EventHitBuilder().SetEventCategory((Match.mmd.gameMode.mode == Mode.FULLGAME)? "Full Match" : "Batting Only").SetEventAction(("Batting Innings")).SetEventValue(1).SetCustomDimension(1 , ShotSelector.ss.maxScoreShot.shotName).SetCustomDimension(2 ,(Match.mmd.currentInnings.isAIBatting)? "AI Batting" : "User Batting").SetCustomDimension(3 ,(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded) ? "RHB" : "LHB").SetCustomDimension(7 ,(Match.mmd.gameMode.mode == Mode.FULLGAME)? "Full Match" : "Batting Only").SetCustomDimension(8 , q ));
                            #endregion


                            ballchar.isStruckByBat = true;
                            isBallTravellingFreely=true;
                            Debug.Log("<color=white>FixedUpdate</color>");

                            Match.mmd.currentInnings.changeState_fromTo_ballHittedTravelling();
                            // A negative maxShotScore closes the check above, so the force is
                            // applied once per selected shot.
                            ShotSelector.ss.maxShotScore = -5f;

                            string s;
                            if(BowlingUser.bUI.hasPressedSpecialShot) s= " - ( "+BowlingUser.bUI.sbp.name +" )";
                            else s = string.Empty;

                            PlayerAbility bowlerAbility = Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability;

                            // The first true ability flag wins: spin, then isFastBowler as Mid
                            // Fast, then isSFastBowler as Fast; with none, the label stays empty
                            // apart from any special-shot suffix.
                            string bowlerType = string.Empty;
                            if(bowlerAbility.isSpinBowler) bowlerType = "Spin" + s;
                            else if(bowlerAbility.isFastBowler) bowlerType = "Mid Fast" +s;
                            else if(bowlerAbility.isSFastBowler) bowlerType = "Fast" +s;

                            // Length label from the bounce z: below 2.7 Very Short, below 5.19
                            // Short, below 7.54 Good, below 10.2 Full, and NotSet from 10.2 on.
                            string k = "NotSet";
                            float w = ballchar.bouncePosition.z;
                            if(w < 2.7f) k =  "Very Short";
                            else if(w < 5.19f) k = "Short";
                            else if(w < 7.54f) k = "Good";
                            else if(w < 10.2f) k = "Full";

                            string releaseSide = ballchar.balledFrom.x > 0 ? "Right Side" : "Left Side";

                            // Dimension 5 is the reverse of the batting side: an AI batsman means
                            // User Bowling.
                            GaRef.o.ga.LogEvent(new EventHitBuilder().SetEventCategory((Match.mmd.gameMode.mode == Mode.FULLGAME)? "Full Match" : "Batting Only").SetEventAction(("Bowling Innings")).SetEventValue(1).SetCustomDimension(4 , bowlerType).SetCustomDimension(5 ,(Match.mmd.currentInnings.isAIBatting)? "User Bowling" : "AI Bowling" ).SetCustomDimension(6 , (Match.mmd.currentInnings.bowlingTeam.currentBowler.info.isRightHandedBowler) ? "RHB" : "LHB" ).SetCustomDimension(7 ,(Match.mmd.gameMode.mode == Mode.FULLGAME)? "Full Match" : "Batting Only" ).SetCustomDimension(9 , k).SetCustomDimension(10 , releaseSide));
                        }
                    }
                }
            }
        }
    }

    public void hitBallByTriggerTesting(){

    }

    public void interpolateTransformAndDetectCollision(){

        for (int start = 0; start< breakSegments; start ++){

        }

    }



    public float actualSpeedFixedUpdate;
    public float actualForwardSpeed;
    public void Update () {
        if(!RecordManager.Instance.isPlaying){
            // Per-frame velocity from the position stored in the previous LateUpdate; skipped
            // while time is paused, when deltaTime is zero.
            if(Time.timeScale != 0) speedCalculatedByUpdate = (transform.position - lastPostionUpdate)/Time.deltaTime;


            if(GameManager.gm.currentState =="MatchRunning1"){
                if(BatFace.bf != null){
                    Debug.DrawLine(BatFace.bf.topEdge.position, BatFace.bf.botEdge.position,Color.blue);
                    Debug.DrawLine(pointOnCenterLine,point);
                    Debug.DrawRay(batHitPoint,batReflectedRay,Color.green );
                }

                // Once the stadium's boundary check holds for the ball, reachedBoundary is set,
                // and hasBounced picks the four or six commentary and banner. The state then moves
                // to Umpire_8, so this branch does not fire again for the same ball.
                if(Match.mmd.currentInnings.inningStates=="ballHitTravelling_5"){
                    if(checkIfBoundary()){
                        Debug.Log("CHECK IF BOUNDARY!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                        ballInfo.ballchar.reachedBoundary = true;
                        if(ballInfo.ballchar.hasBounced) {CommentryAudio.ca.four(ballInfo.ballchar.numberOfTimesBounced); SfxPlayer.sp.playSound(SfxClips.sp.commFour);StadiumBanners.instance.assignMat(2);}
                        else {CommentryAudio.ca.BattingSix(); SfxPlayer.sp.playSound(SfxClips.sp.commSix);StadiumBanners.instance.assignMat(3);}
                        Match.mmd.currentInnings.inningStates = "Umpire_8";
                        FieldManager.fm.BallReachedBoundary();
                    }
                }
            }
        }
    }

    public void handleBallHitBat(){

    }

    public bool checkIfBoundary(){

        return Stadium.instance.isInBoundary(transform);

    }

    public AnimationCurve timeReqVsDistanceOfThrow;
    public AnimationCurve heightVsDistanceOfThrow;
    /// <summary>
    /// Throws the ball in an arc without physics. A helper parent moves in a straight line to the
    /// target over the full time. The ball rises by height in the first half and falls back in the
    /// second, with time and height read from curves keyed by throw distance. Both rotations are
    /// reset, so the rise and fall run straight up and down.
    /// </summary>
    public void iTweenLobFromTo(Vector3 from , Vector3 to){
        MyDebug.log(">> Lobing <<");
        float distance = Vector3.Distance(from, to);
        float time = timeReqVsDistanceOfThrow.Evaluate(distance);
        float height = heightVsDistanceOfThrow.Evaluate(distance);

        tempBallParentForTween.position = transform.position;
        tempBallParentForTween.rotation = Quaternion.identity;
        transform.parent = tempBallParentForTween;
        transform.rotation = Quaternion.identity;

        iTween.MoveBy(gameObject, iTween.Hash("y", height, "time", time/2, "easeType", iTween.EaseType.easeOutQuad));
        iTween.MoveBy(gameObject, iTween.Hash("y", -height, "time", time/2, "delay", time/2, "easeType", iTween.EaseType.easeInCubic ));
        iTween.MoveTo(tempBallParentForTween.gameObject, iTween.Hash("position", to, "time", time, "easeType", iTween.EaseType.linear, "onComplete", "endiTweenLob", "oncompletetarget", gameObject)
        );

    }

    /// <summary>
    /// Called by iTween when the helper's move ends: the ball takes the helper's position and is
    /// detached from it.
    /// </summary>
    public void endiTweenLob(){
        transform.position = tempBallParentForTween.position;
        transform.parent = null;
    }

    private Vector3 batHitPoint,batReflectedRay;

    public Vector3 posOnGround{
        get {
            Vector3 returnValue = transform.position;
            returnValue.y = 0;
            return returnValue;
        }
    }

}
