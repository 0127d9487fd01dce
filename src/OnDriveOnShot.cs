/*
 * Plays the on drive through the hitOnDriveOn trigger. canHitBallScore rates the swipe against the
 * inherited shotSwipeDirection and, unlike the other shots here, adds a random boost to close
 * matches. setAnimationParameter writes blend floats from hitBallAtPosition to the current
 * batsman's animator. hitball then sets that animator's speed from the ball's remaining travel
 * time. When the batsman is not right-handed, the swipe and hit point are mirrored in x.
 */
using UnityEngine;

public class OnDriveOnShot : ShotBase {
    public float timeRequiredToReachShotClimax;
    public float deltaPositionFromFinalPosition; // changes with swipe

    public Transform onOnDriveOnAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset
    public Transform offOnDriveOnAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset

    public Transform hitBallAtPosition;

    private Vector3 parameter;


    public Animator an;


    Vector3 finalPositionPercentage;

    Transform currentBallPosition;

    public void Awake()
    {

    }



    public override float canHitBallScore(BallChar bc, Vector3 direction)
    {
        MyDebug.log("From OnDriveOnShot :: canHitBallScore() ", this);

        base.rehreshWontHitFinally();

        Vector3 swipeDirection = direction;

        if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
        {

        }
        else
        {
            // The mirror lets a single shotSwipeDirection serve both hands. A swipe of (-0.2, 1)
            // is scored as (0.2, 1).
            swipeDirection.x = -swipeDirection.x;
        }

        // Swipes within about 25 degrees of shotSwipeDirection (a dot above 0.9) get a multiplier
        // from Random.Range(1f, 3f). The score then lands between 0.9 and 3, so it can outrank
        // shots here that return a plain dot product, which tops out at 1.
        if (Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized) > 0.9f)
        {
            return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized) * (Random.Range(1f, 3f));
        }

        return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized);
    }

    public override void setAnimationParameter()
    {
        MyDebug.log("From OnDriveOnShot :: setAnimationParameter() ", this);



        Vector3 newHitBallAtfinalPosition = hitBallAtPosition.position;

        if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
        {

        }
        else
        {
            newHitBallAtfinalPosition = newHitBallAtfinalPosition - BattingManager.bm.actual.position;

            newHitBallAtfinalPosition.x = -newHitBallAtfinalPosition.x;

            newHitBallAtfinalPosition = newHitBallAtfinalPosition + BattingManager.bm.actual.position;
        }

        // Per axis, 0 means the hit point is at the on transform and 1 means it is at the off
        // transform. With on.y 1, off.y 0 and hit y 0.25, the value is 0.75.
        parameter = VectorMath.divideValues(newHitBallAtfinalPosition - onOnDriveOnAnimPerfectBatPosition.position,
                                             offOnDriveOnAnimPerfectBatPosition.position - onOnDriveOnAnimPerfectBatPosition.position);

        an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

        an.SetFloat("xPosition", parameter.x);
        an.SetFloat("yPosition", parameter.y);

    }

    public override void hitball(Animator batsmanAnimator)
    {
        MyDebug.log("From OnDriveOnShot :: hitball() ", this);

        float totaltime = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z - deltaPositionFromFinalPosition,
        BallInformationHolder.ballInfo.myTransform.position.z);

        // Example: a climax of 0.35 over a travel time of 0.5 gives 0.7. That is not above the
        // threshold, so the speed is set to exactly 0.7 either way.
        animationSpeedRequiredToHit = timeRequiredToReachShotClimax / totaltime; 


        MyDebug.log("InitialAnimationSpeed :::: " + batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+totaltime+" climaxTime  "+timeRequiredToReachShotClimax);

        if (animationSpeedRequiredToHit > 0.7f)
        {
            MyDebug.log("<color=red> TryingTo Hit </color>");
            batsmanAnimator.speed = animationSpeedRequiredToHit;
        }
        else
        {
            batsmanAnimator.speed=0.7f;
            MyDebug.log("<color=red> Not TryingTo Hit </color>");
        }

        SetShotTrigger(batsmanAnimator,"hitOnDriveOn");


    }
  

    public override bool canBeUsedToHitInDirection(Vector3 direction)
    {


        MyDebug.log("From DriveShot :: canBeUsedToHitInDirection() " + direction+" :: "+shotSwipeDirection.normalized, this);


        Vector3 swipeDirection = direction;

        if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
        {

        }
        else
        {
            swipeDirection.x = -swipeDirection.x;
        }

        return true;

    }
}
