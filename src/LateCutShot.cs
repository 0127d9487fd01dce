/*
 * Plays the late cut for the current batsman. canHitBallScore compares the swipe with the
 * inherited shotSwipeDirection. setAnimationParameter maps hitBallAtPosition between the high and
 * low perfect-bat transforms into two animator floats. hitball picks a playback speed from the
 * ball's remaining travel time and fires hitLateCut. For a batsman who is not right-handed, swipe
 * and hit point are mirrored in x first.
 */
using UnityEngine;

public class LateCutShot : ShotBase {
	public float timeRequiredToReachClimax;

	public float deltaPositionFromFinalPosition; // changes with swipe

	public Transform highLateCutAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset
	public Transform lowLateCutAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset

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
		MyDebug.log("From LateCutShot :: canHitBallScore() ",this);
        base.rehreshWontHitFinally();

		Vector3 swipeDirection = direction;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
			swipeDirection.x = -swipeDirection.x;
		}
        
        
		// This is the dot product of unit vectors. A swipe 60 degrees off shotSwipeDirection
		// scores 0.5, and one at 90 degrees scores 0.
		return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized);
	}

	public override void setAnimationParameter()
	{
		MyDebug.log("From LateCutShot :: setAnimationParameter() ", this);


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

        // Gives the hit point's place between the high and low transforms on each axis. With
        // high.x 0, low.x 1 and hit x -0.2, the value is -0.2, outside the authored range.
        parameter = VectorMath.divideValues(newHitBallAtfinalPosition - highLateCutAnimPerfectBatPosition.position,
                                             lowLateCutAnimPerfectBatPosition.position - highLateCutAnimPerfectBatPosition.position);

		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

		an.SetFloat("xPosition", parameter.x);
		an.SetFloat("yPosition", parameter.y);

	}

	public override void hitball(Animator batsmanAnimator)
	{
		MyDebug.log("From LateCutShot :: hitball() ", this);


        float totaltime = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z - deltaPositionFromFinalPosition,
          BallInformationHolder.ballInfo.myTransform.position.z);

		// Example: a climax of 0.8 over a totaltime of 0.8 gives speed 1, so the clip plays at its
		// normal rate and reaches its climax as the ball arrives.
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
		SetShotTrigger(batsmanAnimator,"hitLateCut");


	}


	public override bool canBeUsedToHitInDirection(Vector3 direction)
	{


        MyDebug.log("From LateCutShot :: canBeUsedToHitInDirection() " + direction + " :: " + shotSwipeDirection.normalized, this);


		Vector3 swipeDirection = direction;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
			swipeDirection.x = -swipeDirection.x;
		}

		// Every direction is accepted; the mirrored swipe does not change the result.
		return true;

	}
}
