/*
 * Plays the straight drive on shot. It favours balls whose predicted line passes within 0.25 of
 * the cube's x by scaling the direction score by 2.2, and scales it by 0.9 otherwise. After
 * selection it maps the hit point to blend floats, matches the animator speed to the ball's
 * arrival, and fires hitStraightDriveOn. Left-handers are mirrored on x.
 */
using UnityEngine;

public class StraightDriveOnShot : ShotBase {
	
	public float timeRequiredToReachShotClimax,deltaPositionFromFinalPosition;
	public Transform onStraightDriveOnAnimPerfectBatPosition;
	public Transform offStraightDriveOnAnimPerfectBatPosition;
	public Transform hitBallAtPosition;
	Vector3 parameter;
	public Animator an;

	Vector3 finalPositionPercentage;
	Transform currentBallPosition;

	public void Awake(){
		
	}

	/// <summary>
	/// The score combines how well the swipe matches the shot direction with how near the ball's
	/// predicted x is to the cube.
	/// </summary>
	public override float canHitBallScore(BallChar bc, Vector3 direction){
		MyDebug.log("From StraightDriveOnShot :: canHitBallScore() ",this);
    rehreshWontHitFinally();
		Vector3 d = direction;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			d.x = -d.x;
		}

		// The window is strictly within 0.25 either side, with no height test. A dot of 0.8 gives
		// 1.76 inside the window and 0.72 outside.
		Vector3 pos = BallDeliverer.bd.ballPositionAtZ(cube.position.z);
		if(pos.x - cube.position.x<0.25f){
			if(pos.x - cube.position.x>-0.25f){

				return Vector3.Dot (shotSwipeDirection.normalized, d.normalized)*2.2f;
				
			}
		}




		return Vector3.Dot (shotSwipeDirection.normalized, d.normalized)*0.9f;

	}

	public override void setAnimationParameter(){
		MyDebug.log("From StraightDriveOnShot :: setAnimationParameter() ",this);
		Vector3 d = hitBallAtPosition.position;
		if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

		}else{
			// Mirror about the batsman's x for left-handed play.
			d = d - BattingManager.bm.actual.position;
			d.x = -d.x;
			d = d + BattingManager.bm.actual.position;
		}
		
		// The hit point is expressed against the on and off markers through
		// VectorMath.divideValues, and its x and y drive the blend.
		parameter = VectorMath.divideValues(d-onStraightDriveOnAnimPerfectBatPosition.position,offStraightDriveOnAnimPerfectBatPosition.position - onStraightDriveOnAnimPerfectBatPosition.position);
		an = Match.mmd.currentInnings.battingTeam.currentBatsman.animator;
		an.SetFloat("xPosition",parameter.x);
		an.SetFloat("yPosition",parameter.y);
	
	}

	public override void hitball(Animator batsmanAnimator){
		MyDebug.log("From StraightDriveOnShot :: hitball() ",this);
		float timeToReachFinalPosition = BallDeliverer.bd.timeToReachZ2fromZ1(BallDeliverer.bd.finalBallPosition.position.z-deltaPositionFromFinalPosition,BallInformationHolder.ballInfo.myTransform.position.z);
		// A 0.5 s climax over 0.25 s of ball travel gives speed 2.
		animationSpeedRequiredToHit = timeRequiredToReachShotClimax/timeToReachFinalPosition;

		MyDebug.log("InitialAnimationSpeed :::: "+batsmanAnimator.speed+"  new Speed :: "+animationSpeedRequiredToHit+" timeToReachFinalPos :: "+timeToReachFinalPosition+" climaxTime  "+timeRequiredToReachShotClimax);

		// Floor the speed at 0.7. Zero travel time gives infinity, which is used as is.
		if(animationSpeedRequiredToHit>0.7f){
			MyDebug.log("<color=red> TryingTo Hit </color>");
			batsmanAnimator.speed = animationSpeedRequiredToHit;
		}else{
			batsmanAnimator.speed = 0.7f;
			MyDebug.log("<color=red> Not TryingTo Hit </color>");
		}

		SetShotTrigger(batsmanAnimator,"hitStraightDriveOn");

	}

	/// <summary>
	/// Every direction is accepted.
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
