/*
 * Plays the scoop batting shot. It scores a swipe against its configured direction and sets blend
 * floats from where the ball should be met. It then sets the animator speed so the swing's climax
 * matches the ball's arrival and fires the hitScoop trigger. ShotSelector calls
 * setAnimationParameter before hitball, so the floats are set before the trigger. Left-handed
 * batsmen are handled by negating x.
 */
using UnityEngine;

public class ScoopShot : ShotBase {
	
	public float timeRequiredToReachClimax,deltaPositionFromFinalPosition;
	public Transform highScoopAnimPerfectBatPosition;
	public Transform lowScoopAnimPerfectBatPosition;
	public Transform hitBallAtPosition;
	Vector3 parameter;
	public Animator an;

	Vector3 finalPositionPercentage;
	Transform currentBallPosition;

	public void Awake(){
		
	}

	/// <summary>
	/// The dot product of the two normalized vectors gives -1..1, with 1 for an exact match. A zero
	/// swipe normalizes to zero and scores 0.
	/// </summary>
	public override float canHitBallScore(BallChar bc, Vector3 direction){
		MyDebug.log("From ScoopShot :: canHitBallScore() ",this);
    rehreshWontHitFinally();
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Negating x lets the same shotSwipeDirection serve left-handers.
			d.x = -d.x;
		}

		return Vector3.Dot (shotSwipeDirection.normalized, d.normalized);

	}

	public override void setAnimationParameter(){
		MyDebug.log("From ScoopShot :: setAnimationParameter() ",this);
		Vector3 d = hitBallAtPosition.position;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
			
		}else{
			// Mirror the target about the batsman's x. Subtracting, negating and adding back keeps
			// the reflection centred on actual.position rather than on world zero.
			d = d - BattingManager.bm.actual.position;
			d.x = -d.x;
			d = d + BattingManager.bm.actual.position;
		}
	
		parameter = VectorMath.divideValues(d-highScoopAnimPerfectBatPosition.position,lowScoopAnimPerfectBatPosition.position - highScoopAnimPerfectBatPosition.position);
		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;
		an.SetFloat("xPosition",parameter.x);
		an.SetFloat("yPosition",parameter.y);
	
	}

	public override void hitball(Animator batsmanAnimator){
		MyDebug.log("From ScoopShot :: hitball() ",this);
		float timeToReachFinalPosition = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z-deltaPositionFromFinalPosition,BallInformationHolder.ballInfo.myTransform.position.z);
		// A ball arriving sooner needs a faster swing. A 0.6 s climax over 0.3 s gives speed 2.
		animationSpeedRequiredToHit = timeRequiredToReachClimax/timeToReachFinalPosition;

		MyDebug.log("InitialAnimationSpeed :::: "+batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+timeToReachFinalPosition+" climaxTime  "+timeRequiredToReachClimax);

		// A time of 0 gives infinity, which passes this test. A NaN result falls through to the
		// 0.7 floor.
		if(animationSpeedRequiredToHit>0.7f){
			MyDebug.log("<color=red> TryingTo Hit </color>");
			batsmanAnimator.speed = animationSpeedRequiredToHit;
		}else{
			batsmanAnimator.speed = 0.7f;
			MyDebug.log("<color=red> Not TryingTo Hit </color>");
		}

		SetShotTrigger(batsmanAnimator,"hitScoop");



	}

	/// <summary>
	/// Accepts every direction, so ranking depends only on canHitBallScore.
	/// </summary>
	public override bool canBeUsedToHitInDirection(Vector3 direction){

		MyDebug.log("From ScoopShot :: canBeUsedToHitInDirection() "+direction+" :: "+shotSwipeDirection.normalized,this);
		
		
		
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
			
		}else{
			d.x = -d.x;
		}

    return true;

	}
}
