/*
 * Chooses and launches a batting shot. isAvailableThenSelectShotAndHit scores each ShotBase in
 * allShots against a swipe and plays the best one. hitSpecialShot instead forces a given shot with
 * a preset direction. Both paths call setAnimationParameter before hitball and record the chosen
 * shot in maxScoreShot. The scan keeps its working values in the fields maxShotScore, scoreTemp
 * and s. The static ss is assigned in Awake, so other code can reach it only after Awake has run.
 */
using UnityEngine;

public class ShotSelector : MonoBehaviour {

	public static ShotSelector ss;

	public ShotBase[] allShots;
	public ShotBase helicopterShot;
	public ShotBase reverseShot;
	public ShotBase scoopShot;
	public ShotBase upperCutShot;

	public Vector3 playerSwipeDirection;

	public float maxShotScore;
	public ShotBase maxScoreShot;

	public float scoreTemp;
	public ShotBase s;

	public bool battingShotAnimationPlayed;

	public void Awake(){
		ss = this;
	}

	void Start () {
	

	}

	public bool isAvailableThenSelectShotAndHit(SwipeGesture swipeGesture, BallChar bc, Animator batsmanAnimator){
		BatsmanMoveControlPannel.bmc.hideStrafeControls();
		MyDebug.log(" from ShotSelector isAvailableThenSelectShotAndHit() ",this);

		// Start below the dot-product range. An empty allShots leaves the score at -1 and the
		// method returns false.
		maxShotScore = -1f;
		for(int i =0 ; i<allShots.Length ; i++){
			
			s = allShots[i];
			if(s.canBeUsedToHitInDirection(swipeGesture.direction)){
				scoreTemp = s.canHitBallScore(bc,swipeGesture.direction);
				MyDebug.log("canBeUsedToHitInDirection() : true ,, canHitBallScore : "+scoreTemp,this);
				// The strict comparison keeps the earlier shot on ties. The swipe is stored
				// normalized only when a new leader is found.
				if(scoreTemp>maxShotScore){
					maxShotScore = scoreTemp;
					maxScoreShot = s;
					playerSwipeDirection = swipeGesture.direction.normalized;
				}
				
			}
		}

		// A shot is played only when the best score is 0 or more. If the best is -0.3, every shot
		// points away from the swipe and nothing is triggered.
		if(maxShotScore<0){
			MyDebug.log("No Shot Feasible Case "+maxShotScore);
			
			
			return false;
		}
		
		{
			hitShot(maxScoreShot,batsmanAnimator);
			string abc = maxScoreShot.name;
		
			BallInformationHolder.ballInfo.ballchar.isBattingAnimationPlayed = true;
			BallInformationHolder.ballInfo.ballchar.selectedShotName = maxScoreShot.shotName;
		}
		
		return true;
	}
	
	/// <summary>
	/// The blend floats must be set before hitball fires the trigger.
	/// </summary>
	public void hitShot(ShotBase s, Animator batsmanAnimator){
		s.setAnimationParameter();
		s.hitball(batsmanAnimator);
	}

	public void hitSpecialShot(ShotBase s){
			// Each shot gets a preset direction, with x negated for left-handers. Unlike the swipe
			// path, these are stored unnormalized; (-0.75,0.5,0) has a length of about 0.9. A shot
			// matching none of the four keeps the previous direction.
			if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded){

				if(s==helicopterShot){
					playerSwipeDirection = new Vector3(0.1f,-1f,0);
				}else if(s==reverseShot){
					playerSwipeDirection = new Vector3(-0.75f,0.5f,0);
				}else if(s==scoopShot){
					playerSwipeDirection = new Vector3(0.5f,0.5f,0);
				}else if(s==upperCutShot){
					playerSwipeDirection = new Vector3(-0.5f,0.5f,0);
				}
				
			}else{

				if(s==helicopterShot){
					playerSwipeDirection = new Vector3(-0.1f,-1f,0);
				}else if(s==reverseShot){
					playerSwipeDirection = new Vector3(0.75f,0.5f,0);
				}else if(s==scoopShot){
					playerSwipeDirection = new Vector3(-0.5f,0.5f,0);
				}else if(s==upperCutShot){
					playerSwipeDirection = new Vector3(0.5f,0.5f,0);
				}
				
			}

			BallInformationHolder.ballInfo.ballPositionWhenSwiped = BallInformationHolder.ballInfo.transform.position;
			
			maxScoreShot = s;
			// The score is fixed at 5 here rather than computed from a swipe.
			maxShotScore = 5;
			s.setAnimationParameter();
			s.hitball(Match.mmd.currentInnings.battingTeam.currentBatsman.animator);


	}
	
	void Update () {
	
	}
}
