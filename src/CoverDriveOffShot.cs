/*
 * Drives the CoverDriveOff shot for the current batsman. canHitBallScore rates a swipe by how
 * closely it matches the inherited shotSwipeDirection. setAnimationParameter turns
 * hitBallAtPosition into xPosition and yPosition floats on the batsman's animator. hitball sets
 * that animator's speed so the shot's climax meets the ball, then fires the hitCoverDriveOff
 * trigger. When the batsman is not right-handed, both the swipe and the hit point are mirrored in
 * x, so one set of authored values serves either hand.
 */
using UnityEngine;

public class CoverDriveOffShot : ShotBase
{
    public float timeRequiredToReachShotClimax;

    public float deltaPositionFromFinalPosition; // changes with swipe

    public Transform onCoverDriveOffAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset
    public Transform offCoverDriveOffAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset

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
        MyDebug.log("From CoverDriveOffShot :: canHitBallScore() ",this);

        base.rehreshWontHitFinally();

        Vector3 swipeDirection = direction;
        
        if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
        {

        }
        else
        {
            swipeDirection.x = -swipeDirection.x;
        }

        // Both vectors are normalized, so the result is the cosine of the angle between them: 1
        // for the same direction, 0 for perpendicular and -1 for opposite. A zero swipe normalizes
        // to zero in Unity and scores 0.
        return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized);
    }

    public override void setAnimationParameter()
    {
        MyDebug.log("From CoverDriveOffShot :: setAnimationParameter() ", this);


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

        // Component by component, 0 puts the hit point on onCoverDriveOffAnimPerfectBatPosition
        // and 1 on the off transform. With on.x 0, off.x 2 and hit x 1.5, the x value is 0.75.
        // Only x and y reach the animator.
        parameter=VectorMath.divideValues(newHitBallAtfinalPosition - onCoverDriveOffAnimPerfectBatPosition.position ,
                                             offCoverDriveOffAnimPerfectBatPosition.position - onCoverDriveOffAnimPerfectBatPosition.position);

        an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

        an.SetFloat("xPosition", parameter.x);
        an.SetFloat("yPosition", parameter.y);

    }

    public override void hitball(Animator batsmanAnimator)
    {
        MyDebug.log("From CoverDriveOffShot :: hitball() ", this);

        float totaltime = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z - deltaPositionFromFinalPosition,
         BallInformationHolder.ballInfo.myTransform.position.z);

        
        animationSpeedRequiredToHit = timeRequiredToReachShotClimax / totaltime;
        

       MyDebug.log("InitialAnimationSpeed :::: " + batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+totaltime+" climaxTime  "+timeRequiredToReachShotClimax);

        // Example: a climax time of 0.6 over a totaltime of 0.5 gives speed 1.2, which is used as
        // is. Over a totaltime of 1.0 it gives 0.6, so the 0.7 floor applies instead.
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

        SetShotTrigger(batsmanAnimator,"hitCoverDriveOff");

    }


    public override bool canBeUsedToHitInDirection(Vector3 direction)
    {


        MyDebug.log("From CoverDriveShot :: canBeUsedToHitInDirection() "+direction+" :: "+shotSwipeDirection.normalized, this);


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
