/*
 * Plays the sweep shot. It scores a swipe by its alignment with shotSwipeDirection, mirrored for
 * left-handers. When chosen, it writes blend floats from the hit point relative to its high and
 * low markers. It then sets the animator speed so the climax coincides with the ball's arrival and
 * fires the hitSweep trigger.
 */
using UnityEngine;

public class SweepShot : ShotBase {
	
	public float timeRequiredToReachClimax,deltaPositionFromFinalPosition;
	public Transform highSweepAnimPerfectBatPosition;
	public Transform lowSweepAnimPerfectBatPosition;
	public Transform hitBallAtPosition;
	Vector3 parameter;
	public Animator an;

	Vector3 finalPositionPercentage;
	Transform currentBallPosition;

	public void Awake(){
		
	}

	/// <summary>
	/// Dot product of unit vectors: 1 for the same direction, -1 for the opposite.
	/// </summary>
	public override float canHitBallScore(BallChar bc, Vector3 direction){
		MyDebug.log("From SweepShot :: canHitBallScore() ",this);
    rehreshWontHitFinally();
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Left-handed swipes are flipped on x before comparison.
			d.x = -d.x;
		}

		return Vector3.Dot (shotSwipeDirection.normalized, d.normalized);

	}

	public override void setAnimationParameter(){
		MyDebug.log("From SweepShot :: setAnimationParameter() ",this);
		Vector3 d = hitBallAtPosition.position;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Translate to the batsman, negate x, and translate back, mirroring the point about
			// the batsman.
			d = d - BattingManager.bm.actual.position;
			d.x = -d.x;
			d = d + BattingManager.bm.actual.position;
		}
		
		parameter = VectorMath.divideValues(d-highSweepAnimPerfectBatPosition.position,lowSweepAnimPerfectBatPosition.position - highSweepAnimPerfectBatPosition.position);
		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;
		an.SetFloat("xPosition",parameter.x);
		an.SetFloat("yPosition",parameter.y);
	
	}

	public override void hitball(Animator batsmanAnimator){
		MyDebug.log("From SweepShot :: hitball() ",this);
		// The ball time is measured to a point deltaPositionFromFinalPosition before the final
		// ball z. A 0.45 s climax over 0.3 s gives 1.5.
		float timeToReachFinalPosition = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z-deltaPositionFromFinalPosition,BallInformationHolder.ballInfo.myTransform.position.z);
		animationSpeedRequiredToHit = timeRequiredToReachClimax/timeToReachFinalPosition;

		MyDebug.log("InitialAnimationSpeed :::: "+batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+timeToReachFinalPosition+" climaxTime  "+timeRequiredToReachClimax);

		// Slow results are floored at 0.7. A computed 0.6 becomes 0.7.
		if(animationSpeedRequiredToHit>0.7f){
			MyDebug.log("<color=red> TryingTo Hit </color>");
			batsmanAnimator.speed = animationSpeedRequiredToHit;
		}else{
			batsmanAnimator.speed = 0.7f;
			MyDebug.log("<color=red> Not TryingTo Hit </color>");
		}

		SetShotTrigger(batsmanAnimator,"hitSweep");


	}

	/// <summary>
	/// Returns true, so every swipe reaches scoring.
	/// </summary>
	public override bool canBeUsedToHitInDirection(Vector3 direction){

		MyDebug.log("From SweepShot :: canBeUsedToHitInDirection() "+direction+" :: "+shotSwipeDirection.normalized,this);
		
		
	
		
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
			
		}else{
			d.x = -d.x;
		}

		return true;

	}
}
