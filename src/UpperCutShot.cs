/*
 * Plays the upper cut shot, following the same pattern as the other ShotBase shots. It scores a
 * swipe by direction, with x mirrored for left-handers, and sets the xPosition and yPosition
 * floats from the hit point and its high and low markers. It then scales the animator speed to the
 * ball's remaining travel and fires the hitUpperCut trigger.
 */
using UnityEngine;

public class UpperCutShot : ShotBase {
	
	public float timeRequiredToReachClimax,deltaPositionFromFinalPosition;
	public Transform highUpperCutAnimPerfectBatPosition;
	public Transform lowUpperCutAnimPerfectBatPosition;
	public Transform hitBallAtPosition;
	Vector3 parameter;
	public Animator an;

	Vector3 finalPositionPercentage;
	Transform currentBallPosition;

	public void Awake(){
		
	}

	/// <summary>
	/// The score is the cosine of the angle between the swipe and shotSwipeDirection. A swipe at 60
	/// degrees scores 0.5.
	/// </summary>
	public override float canHitBallScore(BallChar bc, Vector3 direction){
		MyDebug.log("From UpperCutShot :: canHitBallScore() ",this);
    rehreshWontHitFinally();
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Flip the swipe horizontally for left-handers.
			d.x = -d.x;
		}

		return Vector3.Dot (shotSwipeDirection.normalized, d.normalized);

	}

	public override void setAnimationParameter(){
		MyDebug.log("From UpperCutShot :: setAnimationParameter() ",this);
		Vector3 d = hitBallAtPosition.position;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Mirror the target around BattingManager.bm.actual.position, not around world zero.
			d = d - BattingManager.bm.actual.position;
			d.x = -d.x;
			d = d + BattingManager.bm.actual.position;
		}
	
		parameter = VectorMath.divideValues(d-highUpperCutAnimPerfectBatPosition.position,lowUpperCutAnimPerfectBatPosition.position - highUpperCutAnimPerfectBatPosition.position);
		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;
		an.SetFloat("xPosition",parameter.x);
		an.SetFloat("yPosition",parameter.y);
	
	}

	public override void hitball(Animator batsmanAnimator){
		MyDebug.log("From UpperCutShot :: hitball() ",this);
		float timeToReachFinalPosition = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z-deltaPositionFromFinalPosition,BallInformationHolder.ballInfo.myTransform.position.z);
		// Climax time over ball travel time. A 0.8 s climax over 1 s gives 0.8.
		animationSpeedRequiredToHit = timeRequiredToReachClimax/timeToReachFinalPosition;

		MyDebug.log("InitialAnimationSpeed :::: "+batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+timeToReachFinalPosition+" climaxTime  "+timeRequiredToReachClimax);

		// 0.7 is the minimum speed. A negative or NaN result is replaced by 0.7.
		if(animationSpeedRequiredToHit>0.7f){
			MyDebug.log("<color=red> TryingTo Hit </color>");
			batsmanAnimator.speed = animationSpeedRequiredToHit;
		}else{
			batsmanAnimator.speed = 0.7f;
			MyDebug.log("<color=red> Not TryingTo Hit </color>");
		}

		SetShotTrigger(batsmanAnimator,"hitUpperCut");

	}

	/// <summary>
	/// Accepts any direction, so only the score decides.
	/// </summary>
	public override bool canBeUsedToHitInDirection(Vector3 direction){

		MyDebug.log("From UpperCutShot :: canBeUsedToHitInDirection() "+direction+" :: "+shotSwipeDirection.normalized,this);
		
		
		
		
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
			
		}else{
			d.x = -d.x;
		}

    return true;

	}
}
