/*
 * Plays the drive. The batsman's animator gets a blend position from hitBallAtPosition and a
 * playback speed timed to the ball, and then the hitDrive trigger. canHitBallScore is the
 * selection score: the dot product of the normalized swipe and the inherited shotSwipeDirection.
 * canBeUsedToHitInDirection accepts every direction and only logs that dot product. A batsman who
 * is not right-handed has both the swipe and the hit point mirrored in x.
 */
using UnityEngine;

public class DriveShot : ShotBase {
	/// <summary>
	/// Animation seconds to the climax at speed 1. hitball divides this by the ball's travel time
	/// to get the speed that makes the two coincide.
	/// </summary>
	public float timeRequiredToReachDriveShotClimax;
	public float deltaPositionFromFinalPosition; // changes with swipe

	public Transform onDriveAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset
	public Transform offDriveAnimPerfectBatPosition; // position of final bat transform which is on the ball when ball comes in the line of x-axis offset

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
		MyDebug.log("From DriveShot :: canHitBallScore() ",this);

        base.rehreshWontHitFinally();

		Vector3 swipeDirection = direction;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{
			// Flipping x maps this batsman's swipe onto the one shotSwipeDirection, so (-0.5, 1)
			// is scored as (0.5, 1).
			swipeDirection.x = -swipeDirection.x;
		}

        MyDebug.log(shotSwipeDirection.normalized+" - normalised swipedir ::::: "+swipeDirection.normalized+" ::multipliee normalised= lat "+ (Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized)));
        
		return Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized);
	}

	public override void setAnimationParameter()
	{
		MyDebug.log("From DriveShot :: setAnimationParameter() ", this);

       
        Vector3 newHitBallAtfinalPosition = hitBallAtPosition.position;

		if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
		{

		}
		else
		{

            // The next three steps reflect the point across the vertical plane through
            // BattingManager.bm.actual. With actual.x 2 and hit x 3, the offset of 1 becomes -1
            // and the point ends at x 1; y and z are unchanged.
            newHitBallAtfinalPosition = newHitBallAtfinalPosition - BattingManager.bm.actual.position;

            newHitBallAtfinalPosition.x = -newHitBallAtfinalPosition.x;

            newHitBallAtfinalPosition = newHitBallAtfinalPosition + BattingManager.bm.actual.position;
		}

        parameter = VectorMath.divideValues(newHitBallAtfinalPosition - onDriveAnimPerfectBatPosition.position,
                                             offDriveAnimPerfectBatPosition.position - onDriveAnimPerfectBatPosition.position);

		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;

		an.SetFloat("xPosition", parameter.x);
		an.SetFloat("yPosition", parameter.y);

	}

	public override void hitball(Animator batsmanAnimator)
	{
		MyDebug.log("From DriveShot :: hitball() ", this);
	

        // Time for the ball to go from its current z to finalBallPosition's z minus
        // deltaPositionFromFinalPosition. The speed below rises as this time shrinks.
        float totaltime = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z - deltaPositionFromFinalPosition, 
           BallInformationHolder.ballInfo.myTransform.position.z);

       

	
		animationSpeedRequiredToHit = timeRequiredToReachDriveShotClimax / totaltime;
		

       MyDebug.log("InitialAnimationSpeed :::: " + batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+totaltime+" climaxTime  "+timeRequiredToReachDriveShotClimax);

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

		SetShotTrigger(batsmanAnimator,"hitDrive");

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

        MyDebug.log(Vector3.Dot(shotSwipeDirection.normalized, swipeDirection.normalized));

		return true;

	}
}
