/*
 * Plays the pull shot. The swipe is rated against the inherited shotSwipeDirection, and the hit
 * point is blended between the high and low perfect-bat transforms into animator floats. The
 * batsman's animator is then sped up or held at 0.7 to meet the ball before hitPull fires. When
 * the batsman is not right-handed, swipe and hit point are mirrored in x.
 */
using UnityEngine;

public class PullShot : ShotBase {
	public float timeRequiredToReachClimax;

	public float deltaPositionFromFinalPosition; // changes with swipe

	public Transform highPullAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset
	public Transform lowPullAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset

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
		MyDebug.log("From PullShot :: canHitBallScore() ",this);

        base.rehreshWontHitFinally();
		Vector3 swipeDirection = direction;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
			// After the flip, the dot product below compares this swipe with the authored
			// direction for either hand.
			swipeDirection.x = -swipeDirection.x;
		}
        
        
		return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized);
	}

	public override void setAnimationParameter()
	{
		MyDebug.log("From PullShot :: setAnimationParameter() ", this);


        Vector3 newHitBallAtfinalPosition = hitBallAtPosition.position;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
            // The next three steps reflect the point across x = BattingManager.bm.actual.x. With
            // actual.x 0.5 and hit x 1.25, the point ends at x -0.25.
            newHitBallAtfinalPosition = newHitBallAtfinalPosition - BattingManager.bm.actual.position;

            newHitBallAtfinalPosition.x = -newHitBallAtfinalPosition.x;

            newHitBallAtfinalPosition = newHitBallAtfinalPosition + BattingManager.bm.actual.position;
		}

        // With high.x 0, low.x 4 and hit x 1, the x value is 0.25. A zero span on an axis gives
        // infinity or NaN under float division.
        parameter = VectorMath.divideValues(newHitBallAtfinalPosition - highPullAnimPerfectBatPosition.position,
                                             lowPullAnimPerfectBatPosition.position - highPullAnimPerfectBatPosition.position);

		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

		an.SetFloat("xPosition", parameter.x);
		an.SetFloat("yPosition", parameter.y);

	}

	public override void hitball(Animator batsmanAnimator)
	{
		MyDebug.log("From PullShot :: hitball() ", this);

        float totaltime = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z - deltaPositionFromFinalPosition,
          BallInformationHolder.ballInfo.myTransform.position.z);
		
		// Example: a climax of 0.9 over a travel time of 0.6 gives speed 1.5, which is above 0.7
		// and is applied.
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
		SetShotTrigger(batsmanAnimator,"hitPull");


	}


	public override bool canBeUsedToHitInDirection(Vector3 direction)
	{


        MyDebug.log("From PullShot :: canBeUsedToHitInDirection() " + direction + " :: " + shotSwipeDirection.normalized, this);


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
