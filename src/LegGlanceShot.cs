/*
 * Plays the leg glance on the current batsman's animator. A swipe is scored against the inherited
 * shotSwipeDirection. The hit point becomes xPosition and yPosition blend values between the high
 * and low perfect-bat transforms. hitball then sets a speed that lines up the shot's climax with
 * the ball before it fires hitLegGlance. When the batsman is not right-handed, x is mirrored for
 * both swipe and hit point.
 */
using UnityEngine;

public class LegGlanceShot : ShotBase {
	public float timeRequiredToReachClimax;

	public float deltaPositionFromFinalPosition; // changes with swipe

	public Transform highLegGlanceAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset
	public Transform lowLegGlanceAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset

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
		MyDebug.log("From LegGlanceShot :: canHitBallScore() ",this);

        base.rehreshWontHitFinally();
		Vector3 swipeDirection = direction;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
			// Negating x turns a swipe toward one side into the same swipe for the other hand. For
			// example, (0.7, 0.7) becomes (-0.7, 0.7).
			swipeDirection.x = -swipeDirection.x;
		}
        
        
		return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized);
	}

	public override void setAnimationParameter()
	{
		MyDebug.log("From LegGlanceShot :: setAnimationParameter() ", this);


        Vector3 newHitBallAtfinalPosition = hitBallAtPosition.position;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
            // The point is moved into a frame centred on BattingManager.bm.actual, flipped in x
            // and moved back, so only its side changes.
            newHitBallAtfinalPosition = newHitBallAtfinalPosition - BattingManager.bm.actual.position;

            newHitBallAtfinalPosition.x = -newHitBallAtfinalPosition.x;

            newHitBallAtfinalPosition = newHitBallAtfinalPosition + BattingManager.bm.actual.position;
		}
        
        parameter = VectorMath.divideValues(newHitBallAtfinalPosition - highLegGlanceAnimPerfectBatPosition.position,
                                             lowLegGlanceAnimPerfectBatPosition.position - highLegGlanceAnimPerfectBatPosition.position);

		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

		an.SetFloat("xPosition", parameter.x);
		an.SetFloat("yPosition", parameter.y);

	}

	public override void hitball(Animator batsmanAnimator)
	{
		MyDebug.log("From LegGlanceShot :: hitball() ", this);

        float totaltime = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z - deltaPositionFromFinalPosition,
         BallInformationHolder.ballInfo.myTransform.position.z);

		// A totaltime of zero gives an infinite ratio, which passes the 0.7 test. A negative or
		// small ratio falls to the 0.7 floor.
		animationSpeedRequiredToHit = timeRequiredToReachClimax / totaltime;


		MyDebug.log("InitialAnimationSpeed :::: " + batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+totaltime+" climaxTime  "+timeRequiredToReachClimax);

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
		// The speed is already set when the trigger fires, so the shot starts at the chosen rate.
		SetShotTrigger(batsmanAnimator,"hitLegGlance");


	}


	public override bool canBeUsedToHitInDirection(Vector3 direction)
	{


        MyDebug.log("From LegGlanceShot :: canBeUsedToHitInDirection() " + direction + " :: " + shotSwipeDirection.normalized, this);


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
