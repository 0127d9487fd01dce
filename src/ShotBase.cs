/*
 * Abstract base for batting shots: subclasses judge swipe direction, score a ball, set animator
 * parameters and play the hit. This class holds shared tuning fields, a check comparing the ball's
 * predicted x with the cube's x, and a trigger helper.
 */
using UnityEngine;

public abstract class ShotBase : MonoBehaviour {
	public string shotName; //stores the name
    public Vector3 shotSwipeDirection;
    public Transform cube;
    public bool wontHitFinally;
    public Vector3 playerSwipeDirection;
    public float allowedDeltaXDeviation;
    protected float animationSpeedRequiredToHit; //stores speed at which to play the animation to hit the ball
    public float maxElevation;
    public float minElevation;
    public float maxForce;
	public abstract bool canBeUsedToHitInDirection (Vector3 direction);
	public abstract float canHitBallScore (BallChar bc,Vector3 direction);
	public abstract void setAnimationParameter ();
    public abstract void hitball(UnityEngine.Animator batsmanAnimator);

	public virtual void rehreshWontHitFinally(){
		Vector3 ballPosition = BallDeliverer.bd.ballPositionAtZ(cube.position.z);
        Vector3 cubeActualPosition = cube.position - BattingManager.bm.actual.position;

        // For a batsman who isn't right-handed, the cube's x offset from the batsman is mirrored,
        // then added back.
        if(!Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){
            cubeActualPosition.x = -cubeActualPosition.x;
        }

        cubeActualPosition = cubeActualPosition + BattingManager.bm.actual.position;

		// The gap must be strictly inside the deviation, so with deviation 0.5 a gap of exactly
		// 0.5 sets wontHitFinally true.
		if(ballPosition.x - cubeActualPosition.x < allowedDeltaXDeviation && ballPosition.x - cubeActualPosition.x > -allowedDeltaXDeviation) {
			wontHitFinally = false;
		} else {
			wontHitFinally = true;
		}

	}

	public virtual void SetShotTrigger (UnityEngine.Animator animator, string parameter) {
			// Speeds above 2.2 are reset to 1 before triggering; lower speeds are kept.
			if (animator.speed > 2.2f) {
				animator.speed = 1f;
				animator.SetTrigger (parameter);
			} else {
				animator.SetTrigger (parameter);
			}
	}

}
