/*
 * Plays the helicopter shot through the hitHelicopter trigger. A caller can rank the shot with
 * canHitBallScore. setAnimationParameter then places the bat by blending between the high and low
 * perfect-bat transforms, and hitball retimes the batsman's animator against the ball's flight
 * before triggering. A batsman who is not right-handed is handled by mirroring x, not by separate
 * data.
 */
using UnityEngine;

public class HelicopterShot : ShotBase {
	public float timeRequiredToReachClimax;

	public float deltaPositionFromFinalPosition; // changes with swipe

	public Transform highHelicopterAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset
	public Transform lowHelicopterAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset

	public Transform hitBallAtPosition;

	private Vector3 parameter;


	public Animator an;


	Vector3 finalPositionPercentage;

	Transform currentBallPosition;

	public void Awake()
	{

	}



	/// <summary>
	/// Scores range from -1 to 1. Unlike OnDriveOnShot there is no random boost, so a perfect match
	/// scores exactly 1.
	/// </summary>
	public override float canHitBallScore(BallChar bc, Vector3 direction)
	{
		MyDebug.log("From HelicopterShot :: canHitBallScore() ",this);

        base.rehreshWontHitFinally();

		Vector3 swipeDirection = direction;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
			swipeDirection.x = -swipeDirection.x;
		}

        
        
		return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized);
	}

	public override void setAnimationParameter()
	{
		MyDebug.log("From HelicopterShot :: setAnimationParameter() ", this);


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

        // Divides the hit point's offset from the high transform by the high-to-low span on each
        // axis. Example: high.y 1.2, low.y 0.4 and hit y 0.8 give 0.5. A zero span on an axis
        // gives infinity or NaN under float division.
        parameter = VectorMath.divideValues(newHitBallAtfinalPosition - highHelicopterAnimPerfectBatPosition.position,
                                             lowHelicopterAnimPerfectBatPosition.position - highHelicopterAnimPerfectBatPosition.position);

		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

		an.SetFloat("xPosition", parameter.x);
		an.SetFloat("yPosition", parameter.y);

	}

	public override void hitball(Animator batsmanAnimator)
	{
		MyDebug.log("From HelicopterShot :: hitball() ", this);


        float totaltime = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z - deltaPositionFromFinalPosition, 
            BallInformationHolder.ballInfo.myTransform.position.z);

        

		// Speed is climax time over travel time. For example, 0.45 over 0.3 gives 1.5, so the
		// swing plays faster when less time remains.
		animationSpeedRequiredToHit = timeRequiredToReachClimax / totaltime;


		MyDebug.log("InitialAnimationSpeed :::: " + batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+totaltime+" climaxTime  "+timeRequiredToReachClimax);

		// Speeds of 0.7 or less are not used; the animator is held at 0.7, so the swing never
		// plays slower than that.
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
		SetShotTrigger(batsmanAnimator,"hitHelicopter");
      

	}


	public override bool canBeUsedToHitInDirection(Vector3 direction)
	{


        MyDebug.log("From HelicopterShot :: canBeUsedToHitInDirection() " + direction + " :: " + shotSwipeDirection.normalized, this);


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
