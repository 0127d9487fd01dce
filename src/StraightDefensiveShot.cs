/*
 * Plays the straight defensive shot. Its score is the dot product between the swipe and its
 * direction, raised 2.2 times when the ball is predicted to pass close to the cube's x and low.
 * setAnimationParameter blends between the on and off marker positions. hitball times the
 * animation to the ball's arrival and fires hitStraightDefensive. Left-handers are handled by
 * mirroring x.
 */
using UnityEngine;

public class StraightDefensiveShot : ShotBase {
	
	public float timeRequiredToReachShotClimax,deltaPositionFromFinalPosition;
	public Transform onStraightDefensiveAnimPerfectBatPosition;
	public Transform offStraightDefensiveAnimPerfectBatPosition;
	public Transform hitBallAtPosition;
	Vector3 parameter;
	public Animator an;

	Vector3 finalPositionPercentage;
	Transform currentBallPosition;

	public void Awake(){
		
	}

	/// <summary>
	/// Scores a swipe by direction, boosted when the predicted ball line is near the cube and low.
	/// </summary>
	public override float canHitBallScore(BallChar bc, Vector3 direction){
		MyDebug.log("From StraightDefensiveShot :: canHitBallScore() ",this);
    rehreshWontHitFinally();
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Mirror the swipe so left-handers use the right-handed direction.
			d.x = -d.x;
		}

		// Predict the ball's position at the cube's z. The 2.2 boost needs x strictly within 0.15
		// of the cube and y below 0.5; otherwise the plain dot is returned. A dot of 0.8 becomes
		// 1.76. Negative scores are scaled too, so -0.5 becomes -1.1.
		Vector3 pos = BallDeliverer.bd.ballPositionAtZ(cube.position.z);
		if(pos.x - cube.position.x<0.15f){
			if(pos.x - cube.position.x>-0.15f){
				
				if(pos.y<0.5){
					return Vector3.Dot (shotSwipeDirection.normalized, d.normalized)*2.2f;
				}
				
			}
		}




		return Vector3.Dot (shotSwipeDirection.normalized, d.normalized);

	}

	public override void setAnimationParameter(){
		MyDebug.log("From StraightDefensiveShot :: setAnimationParameter() ",this);
		Vector3 d = hitBallAtPosition.position;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Reflect the hit point about the batsman, so left-handers use the same markers.
			d = d - BattingManager.bm.actual.position;
			d.x = -d.x;
			d = d + BattingManager.bm.actual.position;
		}
		
		// The offset from the on marker is passed with the on-to-off span to
		// VectorMath.divideValues, and only its x and y reach the animator.
		parameter = VectorMath.divideValues(d-onStraightDefensiveAnimPerfectBatPosition.position,offStraightDefensiveAnimPerfectBatPosition.position - onStraightDefensiveAnimPerfectBatPosition.position);
		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;
		an.SetFloat("xPosition",parameter.x);
		an.SetFloat("yPosition",parameter.y);
	
	}

	public override void hitball(Animator batsmanAnimator){
		MyDebug.log("From StraightDefensiveShot :: hitball() ",this);
		float timeToReachFinalPosition = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z-deltaPositionFromFinalPosition,BallInformationHolder.ballInfo.myTransform.position.z);
		// Animator speed is climax time over ball travel time. For example, 0.4 s over 0.5 s gives
		// 0.8.
		animationSpeedRequiredToHit = timeRequiredToReachShotClimax/timeToReachFinalPosition;

		MyDebug.log("InitialAnimationSpeed :::: "+batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+timeToReachFinalPosition+" climaxTime  "+timeRequiredToReachShotClimax);

		// Anything at or below 0.7, including NaN, plays at 0.7.
		if(animationSpeedRequiredToHit>0.7f){
			MyDebug.log("<color=red> TryingTo Hit </color>");
			batsmanAnimator.speed = animationSpeedRequiredToHit;
		}else{
			batsmanAnimator.speed = 0.7f;
			MyDebug.log("<color=red> Not TryingTo Hit </color>");
		}

		SetShotTrigger(batsmanAnimator,"hitStraightDefensive");

	}

	/// <summary>
	/// Returns true for any direction.
	/// </summary>
	public override bool canBeUsedToHitInDirection(Vector3 direction){

		MyDebug.log("From DriveShot :: canBeUsedToHitInDirection() "+direction+" :: "+shotSwipeDirection.normalized,this);
		
		
	
		
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
			
		}else{
			d.x = -d.x;
		}

		return true;

	}
}
