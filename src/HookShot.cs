/*
 * Drives the hook shot for the current batsman through the hitHook trigger, after canHitBallScore
 * has rated the swipe. setAnimationParameter and hitball both act on the batsman's animator: the
 * first writes xPosition and yPosition, and the second sets the speed and the trigger.
 * canBeUsedToHitInDirection returns true for any direction.
 */
using UnityEngine;

public class HookShot : ShotBase {
	public float timeRequiredToReachClimax;

	public float deltaPositionFromFinalPosition; // changes with swipe

	public Transform highHookAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset
	public Transform lowHookAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset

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
		MyDebug.log("From HookShot :: canHitBallScore() ",this);

        base.rehreshWontHitFinally();
		Vector3 swipeDirection = direction;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
			// The mirror touches only x. A swipe of (0.3, -1) from a batsman who is not
			// right-handed is compared as (-0.3, -1).
			swipeDirection.x = -swipeDirection.x;
		}
        
        
		return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized);
	}

	public override void setAnimationParameter()
	{
		MyDebug.log("From HookShot :: setAnimationParameter() ", this);


        Vector3 newHitBallAtfinalPosition = hitBallAtPosition.position;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
			// Mirroring about BattingManager.bm.actual rather than the world origin keeps the
			// point at the same distance from it. For example, with actual.x -1, a hit x of 0.5
			// becomes -2.5.
			newHitBallAtfinalPosition = newHitBallAtfinalPosition - BattingManager.bm.actual.position;

			newHitBallAtfinalPosition.x = -newHitBallAtfinalPosition.x;

			newHitBallAtfinalPosition = newHitBallAtfinalPosition + BattingManager.bm.actual.position;
		}

		// Each component is 0 at highHookAnimPerfectBatPosition and 1 at
		// lowHookAnimPerfectBatPosition, and it leaves the 0..1 range for points beyond them. Only
		// x and y are written below.
		parameter = VectorMath.divideValues(newHitBallAtfinalPosition - highHookAnimPerfectBatPosition.position,
			lowHookAnimPerfectBatPosition.position - highHookAnimPerfectBatPosition.position);

		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

		an.SetFloat("xPosition", parameter.x);
		an.SetFloat("yPosition", parameter.y);

	}

	public override void hitball(Animator batsmanAnimator)
	{
		MyDebug.log("From HookShot :: hitball() ", this);

        // Ball travel time from its current z to the target z, which is finalBallPosition's z
        // minus deltaPositionFromFinalPosition. It is the divisor for the speed below.
        float totaltime = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z - deltaPositionFromFinalPosition,
            BallInformationHolder.ballInfo.myTransform.position.z);
		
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
		SetShotTrigger(batsmanAnimator,"hitHook");


	}


	public override bool canBeUsedToHitInDirection(Vector3 direction)
	{


        MyDebug.log("From HookShot :: canBeUsedToHitInDirection() " + direction + " :: " + shotSwipeDirection.normalized, this);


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
