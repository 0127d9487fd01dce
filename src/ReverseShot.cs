/*
 * Plays the reverse batting shot. ShotSelector ranks it against other shots through
 * canBeUsedToHitInDirection and canHitBallScore. If it wins, ShotSelector calls
 * setAnimationParameter and then hitball. setAnimationParameter turns the hit point into the
 * xPosition and yPosition animator floats, and hitball sets the animator speed so the swing's
 * climax meets the ball before firing the hitReverse trigger. For left-handed batsmen the x axis
 * is mirrored, so one set of marker transforms serves both hands.
 */
using UnityEngine;

public class ReverseShot : ShotBase {
	
	public float timeRequiredToReachClimax,deltaPositionFromFinalPosition;
	public Transform highReverseAnimPerfectBatPosition;
	public Transform lowReverseAnimPerfectBatPosition;
	public Transform hitBallAtPosition;
	Vector3 parameter;
	public Animator an;

	Vector3 finalPositionPercentage;
	Transform currentBallPosition;

	public void Awake(){
		
	}

	/// <summary>
	/// Returns the cosine between the inherited shotSwipeDirection and the swipe, which lies in
	/// -1..1. For example, a shot direction of (1,0,0) and a swipe of (1,1,0) score about 0.71.
	/// </summary>
	public override float canHitBallScore(BallChar bc, Vector3 direction){
		MyDebug.log("From ReverseShot :: canHitBallScore() ",this);
    rehreshWontHitFinally();
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Mirror the swipe for left-handers, so a swipe of (-1,1,0) is scored as if it were
			// (1,1,0).
			d.x = -d.x;
		}

		return Vector3.Dot (shotSwipeDirection.normalized, d.normalized);

	}

	public override void setAnimationParameter(){
		MyDebug.log("From ReverseShot :: setAnimationParameter() ",this);
		Vector3 d = hitBallAtPosition.position;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Reflect the hit point across the batsman's x. With actual.x at 2 and a hit x of 2.5,
			// the mirrored x is 1.5.
			d = d - BattingManager.bm.actual.position;
			d.x = -d.x;
			d = d + BattingManager.bm.actual.position;
		}
		
		parameter = VectorMath.divideValues(d-highReverseAnimPerfectBatPosition.position,lowReverseAnimPerfectBatPosition.position - highReverseAnimPerfectBatPosition.position);
		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;
		an.SetFloat("xPosition",parameter.x);
		an.SetFloat("yPosition",parameter.y);
	
	}

	public override void hitball(Animator batsmanAnimator){
		MyDebug.log("From ReverseShot :: hitball() ",this);
		float timeToReachFinalPosition = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z-deltaPositionFromFinalPosition,BallInformationHolder.ballInfo.myTransform.position.z);
		// The time comes from BallDeliverer for the final ball z minus
		// deltaPositionFromFinalPosition and the ball's current z. Speed is climax time over that
		// time, so a 0.5 s climax over 0.4 s gives speed 1.25.
		animationSpeedRequiredToHit = timeRequiredToReachClimax/timeToReachFinalPosition;

		MyDebug.log("InitialAnimationSpeed :::: "+batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+timeToReachFinalPosition+" climaxTime  "+timeRequiredToReachClimax);

		// Speeds at or below 0.7 are floored to 0.7, so a computed 0.5 still plays at 0.7.
		if(animationSpeedRequiredToHit>0.7f){
			MyDebug.log("<color=red> TryingTo Hit </color>");
			batsmanAnimator.speed = animationSpeedRequiredToHit;
		}else{
			batsmanAnimator.speed = 0.7f;
			MyDebug.log("<color=red> Not TryingTo Hit </color>");
		}

		SetShotTrigger(batsmanAnimator,"hitReverse");

	}

	/// <summary>
	/// Returns true for every direction, so this shot always goes on to scoring in ShotSelector.
	/// </summary>
	public override bool canBeUsedToHitInDirection(Vector3 direction){

		MyDebug.log("From ReverseShot :: canBeUsedToHitInDirection() "+direction+" :: "+shotSwipeDirection.normalized,this);

		
		
		
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
			
		}else{
			d.x = -d.x;
		}



    return true;

	}
}
