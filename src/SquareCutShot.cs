/*
 * Plays the square cut shot. Candidate scoring is a dot product between the swipe and the shot's
 * configured direction, with x mirrored for left-handers. Once selected, setAnimationParameter
 * maps the hit point onto the xPosition and yPosition blend floats. hitball then scales the
 * animator speed to the ball's remaining travel time and fires the hitSquareCut trigger.
 */
using UnityEngine;

public class SquareCutShot : ShotBase {
	
	public float timeRequiredToReachClimax,deltaPositionFromFinalPosition;
	public Transform highSquareCutAnimPerfectBatPosition;
	public Transform lowSquareCutAnimPerfectBatPosition;
	public Transform hitBallAtPosition;
	Vector3 parameter;
	public Animator an;

	Vector3 finalPositionPercentage;
	Transform currentBallPosition;

	public void Awake(){
		
	}

	/// <summary>
	/// Scores from -1 to 1. A swipe at right angles to shotSwipeDirection scores 0.
	/// </summary>
	public override float canHitBallScore(BallChar bc, Vector3 direction){
		MyDebug.log("From SquareCutShot :: canHitBallScore() ",this);
    rehreshWontHitFinally();
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// A left-hander's swipe is reflected so it compares against the right-handed
			// direction.
			d.x = -d.x;
		}

		return Vector3.Dot (shotSwipeDirection.normalized, d.normalized);

	}

	public override void setAnimationParameter(){
		MyDebug.log("From SquareCutShot :: setAnimationParameter() ",this);
		Vector3 d = hitBallAtPosition.position;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// The reflection is taken about BattingManager.bm.actual.position, so a point 0.3
			// right of the batsman becomes 0.3 left.
			d = d - BattingManager.bm.actual.position;
			d.x = -d.x;
			d = d + BattingManager.bm.actual.position;
		}
		
		parameter = VectorMath.divideValues(d-highSquareCutAnimPerfectBatPosition.position,lowSquareCutAnimPerfectBatPosition.position - highSquareCutAnimPerfectBatPosition.position);
		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;
		an.SetFloat("xPosition",parameter.x);
		an.SetFloat("yPosition",parameter.y);
	
	}

	public override void hitball(Animator batsmanAnimator){
		MyDebug.log("From SquareCutShot :: hitball() ",this);
		float timeToReachFinalPosition = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z-deltaPositionFromFinalPosition,BallInformationHolder.ballInfo.myTransform.position.z);
		// The climax time is divided by the time for the ball to reach its target z. A 0.7 s
		// climax over 0.5 s gives 1.4.
		animationSpeedRequiredToHit = timeRequiredToReachClimax/timeToReachFinalPosition;

		MyDebug.log("InitialAnimationSpeed :::: "+batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+timeToReachFinalPosition+" climaxTime  "+timeRequiredToReachClimax);

		// 0.7 is the lowest speed used. A result of exactly 0.7 takes the else branch with the
		// same value.
		if(animationSpeedRequiredToHit>0.7f){
			MyDebug.log("<color=red> TryingTo Hit </color>");
			batsmanAnimator.speed = animationSpeedRequiredToHit;
		}else{
			batsmanAnimator.speed = 0.7f;
			MyDebug.log("<color=red> Not TryingTo Hit </color>");
		}

		SetShotTrigger(batsmanAnimator,"hitSquareCut");

		

	}

	/// <summary>
	/// Always returns true, so the shot is always scored.
	/// </summary>
	public override bool canBeUsedToHitInDirection(Vector3 direction){

		MyDebug.log("From SquareCutShot :: canBeUsedToHitInDirection() "+direction+" :: "+shotSwipeDirection.normalized,this);
		
		

		
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
			
		}else{
			d.x = -d.x;
		}
    return true;

	}
}
