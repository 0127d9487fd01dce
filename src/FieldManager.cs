/*
 * Runs the bowling side's fielders: it holds the field arrangements, links fielders to positions,
 * and each frame while a hit ball travels it picks one fielder and tells it how to take the ball.
 * Once per hit, FielderUpdate checks whether any fielder can reach the landing spot before the
 * ball comes down and starts a catch. Otherwise it ranks fielders by intercept time and, by their
 * distance to the ball, chooses an early pick, dive, slide, running pick or ordinary pick. The
 * can* tests read ballPosXZ, so they rely on FielderUpdate having set it this frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FieldManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other code reaches.
	/// </summary>
	public static FieldManager fm;

	void Awake(){
		// This replaces any inspector value, and Start takes element 0 as the default, so at least
		// one arrangement must exist below this object.
		fieldArrangements	= GetComponentsInChildren<FieldArrangement>();
		fm					= this;
		// Nine slots, one for each fielder3 player; FielderUpdate writes one entry per such
		// fielder, so there must be at most nine.
		fielderList			= new Player[9];
		timeToInterceptList = new float[9];
	}

	void Start () {
		pickAnimationDelta =0;
		// Goes through the setter, which finds index 0 by reference; activeIndex is then set to 0
		// directly as well.
		currentArrangement = fieldArrangements[0]; // default
		activeIndex		   = 0;
	}

	/// <summary>
	/// allow fielders to clap after the batsman score a century.
	/// </summary>
	public void makeAllFieldersClap() {
		// Only roster players whose role is fielder3 get the trigger; every other role is skipped,
		// as in the methods below.
		foreach(Player p in Match.mmd.currentInnings.bowlingTeam.rosterPlayers){
			if(p.playerRole == "fielder3") {
				p.animator.SetTrigger("Fld_Clap");
				MyDebug.log("Fld_Clap");
			}
		}
	}

	public void makeAllFieldersReady() {
		foreach(Player p in Match.mmd.currentInnings.bowlingTeam.rosterPlayers){
			if(p.playerRole == "fielder3") {
				p.animator.SetTrigger("Fld_Ready");
				Debug.Log("Fld_Ready");
			}
		}
	}

	public void BallReachedBoundary() {
		foreach(Player p in Match.mmd.currentInnings.bowlingTeam.rosterPlayers){
			if(p.playerRole == "fielder3") {
				// Stops every coroutine running on each fielder's Player component once the ball
				// reaches the boundary.
				p.StopAllCoroutines();
				Debug.Log("Fld_Ready");
			}
		}
	}

	/// <summary>
	/// Reset at the start of each travelling frame and set true only when the chosen fielder is
	/// within 9 units of a low ball.
	/// </summary>
	[HideInInspector]
	public bool nearFielder;
	/// <summary>
	/// The fielder acting on the ball: the catcher when a catch is set up, otherwise the one with
	/// the shortest non-negative intercept time.
	/// </summary>
	public Player closestP;
	private float closestDistance;
	/// <summary>
	/// Redrawn each travelling frame; the early normal pick needs it true and the running pick
	/// needs it false, so outside a run only one of the two can pass.
	/// </summary>
	private bool isNormalorRunning;

	/// <summary>
	/// Fielder's brain. Calls all fielders update logics
	/// </summary>
	public void FielderUpdate () {
	
		// Does nothing unless the innings state string matches the ball-hit-travelling state
		// exactly.
		if (Match.mmd.currentInnings.inningStates == "ballHitTravelling_5") {
			nearFielder = false;
			
			// Integer Random.Range excludes the upper bound, so values run from 1 to 10 and values
			// 6 to 10 give a 50% chance.
			isNormalorRunning = Random.Range (1, 11) >= 6;
			players = Match.mmd.currentInnings.bowlingTeam.rosterPlayers;
			
			ballPosXZ = BallInformationHolder.ballInfo.transform.position;
			ballPosXZ.y = 0.0f;
			
			// Displacement since the ball's last fixed-update position; if the ball has not moved
			// it is zero, and ballDirXZ stays zero after Normalize.
			Vector3 currentBallLocationToLastBallLocation = ballPosXZ - BallInformationHolder.ballInfo.lastPositionFixedUpdate;
			currentBallLocationToLastBallLocation.y = 0.0f;
			
			ballDirXZ = currentBallLocationToLastBallLocation;
			ballDirXZ.Normalize ();
			
			closestDistance = 10000.0f;
			if (Time.deltaTime > 0.0f) {
				v = currentBallLocationToLastBallLocation / Time.deltaTime;
				positionLastFrame = transform.position;
			}

			// Runs once per hit: the flag is set true inside, and the block is skipped until other
			// code clears it.
			if (!justEnteredBallBallHitTravelling) {

				canBeCatched = false;
				canBeDived = false;
				canBeSlided = false;
				canBeRunningPicked = false;
				canBeReachEarlyNormalPicked = false;

				justEnteredBallBallHitTravelling = true;
				Vector3 ballSpeed = BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity;
				float ballSpeedMag = ballSpeed.magnitude;

				float landAngle = MyMath.AngleVectorPlane (ballSpeed.normalized, Vector3.up);
				// Flat projectile range v²·sin(2θ)/g along the ball's horizontal heading; the
				// sin(-2θ) and the later *-1 cancel. At 20 m/s and 45° this is 400/9.81 ≈ 40.8
				// units, and adding the ball's ground position turns it into a world point.
				bouncePoint = (MyMath.setY (ballSpeed, 0.0f).normalized) * (ballSpeedMag * ballSpeedMag * Mathf.Sin (-landAngle * 2.0f)) / 9.81f;
				bouncePoint *= -1.0f;
				bouncePoint += MyMath.setY (BallInformationHolder.ballInfo.transform.position, 0.0f);
				BallInformationHolder.ballInfo.ballchar.bouncePosAfterHit = bouncePoint;
				// Flight time 2·v·sin(angle)/g, taken from the same launch angle as the range
				// above.
				timeToBounce = 2.0f * ballSpeedMag * Mathf.Sin (landAngle) / 9.81f;

				// A large start value, so the first fielder who can reach the spot always wins the
				// comparison.
				minTimToReach = 1000000;
				foreach(Player p in players){
					if(p.playerRole == "fielder3"){

						Vector3 pPos = p.transform.position;
						// For long hits the fielder is treated as already 60% of the way to the
						// landing spot, so deep catches stay reachable. The catch branch below applies the same
						// jump to the chosen catcher.
						if(bouncePoint.magnitude > 38f) {
							pPos = (bouncePoint - pPos) * 0.6f + pPos;
						}

						// Running time at one unit below fielderRunningSpeed plus 0.1·timeScale;
						// at the default speed of 10, a fielder 27 units away needs 27/9 + 0.1 =
						// 3.1 s at timeScale 1. A fielder qualifies only if this beats
						// timeToBounce, and the fastest one is kept.
						float timeReqToReachIt =  Vector3.Distance (pPos, bouncePoint) / (fielderRunningSpeed -1.0f) + 0.1f * Time.timeScale;
						if(timeReqToReachIt < timeToBounce && timeReqToReachIt < minTimToReach) {
							minTimToReach = timeReqToReachIt;
							canCatchPlayer = p;
							canBeCatched = true;
						}
					}

					// These resets sit outside the role check, so the pick flags of every roster
					// player are cleared once per hit.
					p.isDivingToGetBall = false;
					p.isSlidingToGetBall= false;
					p.isRunningPick		= false;
					p.isReachEarlyNormalPick = false;
				}

				if(canBeCatched) {
					closestP = canCatchPlayer;
					// The shout is skipped when the catcher needs 0.2 s or less.
					if(minTimToReach > 0.2f) {
						SfxPlayer.sp.playSound(SfxClips.sp.FielderSaysCatchIt, 0.7f);	
					}

					if(bouncePoint.magnitude > 38f) {
						Vector3 pPos = closestP.transform.position;
						pPos = (bouncePoint - pPos) * 0.6f + pPos;
						// Moves the catcher by the same 60% used in the reach estimate, so the
						// timing computed above still holds.
						closestP.transform.position = pPos;
					}

                    Debug.Log("Once");

					closestP.CatchTheBall(bouncePoint,fielderRunningSpeed,timeToBounce,landAngle);
					CommentryAudio.ca.playAudio(CommentrySoundPack.csp.ThisIsInTheAir);
				}
			}

			// Once any action is committed, this frame and the frames after it stop here, and the
			// Player carries the action out.
			if(canBeCatched || canBeSlided || canBeDived || canBeRunningPicked|| canBeReachEarlyNormalPicked) return;

			if(!canBeCatched) {
				selectedFielderValue = 200000;
				Vector3 refBallSpeed = MyMath.setY (BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity, 0.0f);
				int counter = 0;
				// Up to three passes. When even the best intercept takes more than 7 s, the
				// assumed ball speed is halved (v, v/2, v/4) and the search repeats;
				// selectedFielderValue is not reset, so a later pass only replaces the pick with a
				// shorter time.
				for(int k = 0; k < 3; ++k){
					foreach (Player p in players) {
						
						if (p.playerRole == "fielder3") {
							
							p.fielderCalculateIfCanField (refBallSpeed, ballPosXZ);
							
							// The ranking lists are filled only on the first pass, which uses the
							// full ball speed.
							if (k == 0) {
								fielderList [counter] = p;
								timeToInterceptList [counter] = p.timeToInterceptPoint;							
								counter++;
							}
							
							// Negative times are skipped, though values down to -0.001 still
							// count.
							if (p.timeToInterceptPoint < selectedFielderValue && p.timeToInterceptPoint > -0.001f) {
								selectedFielderValue = p.timeToInterceptPoint;
								selectedFielder = p;
							}
						}

					}

					if (selectedFielderValue > 7.0f) {
						refBallSpeed *= 0.5f;
					} else {
						break;
					}
				}

				closestP = selectedFielder;
				for (int i = 0; i < fielderList.Length; i++) {
					// Times below -0.01 are replaced by a huge value, so those fielders sort to
					// the end of the ranking.
					if(timeToInterceptList[i] < -0.01) {
						timeToInterceptList[i] = 1.7014117e+38f;
					}
					Debug.Log("FIELDER: "+fielderList[i].info.name+"TimeToIntercept " +timeToInterceptList[i]);
				}
				// Sorts fielderList by timeToInterceptList in ascending order, giving the fielders
				// in the order they reach the ball.
				MyMath.sortObjArrayByFArrayAscending(fielderList, timeToInterceptList);

				for (int i = 0; i < fielderList.Length; i++) {
					Debug.Log("FIELDER: "+fielderList[i].info.name + "TimeToIntercept " +timeToInterceptList[i]);
				}
			}
			
			// A ball above 2 units gets distance 50, which exceeds both the 9 and 25 thresholds,
			// so the fielder only chases it through fielderUpdate2.
			if(BallInformationHolder.ballInfo.transform.position.y > 2.0f){
				closestDistance = 50.0f;
			}
			else {
				closestDistance = Vector3.Distance(closestP.transform.position	,BallInformationHolder.ballInfo.transform.position.mulY(3f));

			}

			// A fielder already diving, sliding or picking is left to finish.
			if (closestP.isDivingToGetBall || closestP.isSlidingToGetBall|| closestP.isRunningPick || closestP.isReachEarlyNormalPick) return;

			if (closestDistance < 9.0f) {
				nearFielder = true;
				if (closestP.pickBallAndThrowIfSuccededStart) {

					// Tried in the order early pick, dive, running pick; the first test that
					// passes starts its action and the method returns.
					if(canPlayerReachEarlyNormalPick(closestP)) {
						closestP.ReachEarlyNormalPick(fielderRunningSpeed);
						canBeReachEarlyNormalPicked = true;
						return;
					}
					if(canPlayerDive(closestP)) {
						picktype = PickType.divePick;
						Debug.Log("dive");
						closestP.DiveAndGrab(fielderRunningSpeed);				
						canBeDived = true;
						return;
					}
					if(canPlayerRunPick(closestP)) {
						closestP.RunningPick(fielderRunningSpeed);
						canBeRunningPicked = true;								
						MyDebug.logError("<color=red>Return 2 Working Fine</color>");
						return;
					}
					else {
						// Integer Range(0,4) yields 0 to 3, so a normal pick has a 1 in 4 chance
						// and a rolling pick 3 in 4; the draw repeats every frame this line runs.
						picktype = Random.Range(0,4) == 3 ? PickType.normalPick:PickType.rollingPick ;
					}

					closestP.picktype = picktype;
					// Runs toward a point pickAnimationDelta ahead of the ball along its heading,
					// at fielderRunningSpeed per second.
					if(closestDistance >= picktype.runUntilThisGap){
						closestP.transform.position += ((ballPosXZ + ballDirXZ.normalized * pickAnimationDelta - closestP.transform.position).normalized * Time.deltaTime * fielderRunningSpeed);
						closestP.transform.LookAt(closestP.transform.position + closestP.speedV*5);
					}
					if (closestDistance < picktype.startPickAnimationAtGap) {
						Vector3 extraDistanceInThisframe  = (ballPosXZ + ballDirXZ.normalized * pickAnimationDelta - closestP.transform.position).normalized * Time.deltaTime * fielderRunningSpeed;

						// If this frame's step would reach or pass the ball, the fielder moves
						// only 90% of the gap and stops short.
						if(extraDistanceInThisframe.magnitude < closestDistance){
							closestP.transform.position	+=	extraDistanceInThisframe;
							closestP.transform.LookAt(closestP.transform.position + closestP.speedV*5);
						}
						else {
							closestP.transform.position = extraDistanceInThisframe.normalized * closestDistance * 0.9f + closestP.transform.position;
							closestP.transform.LookAt(closestP.transform.position + closestP.speedV*5);
						}
						closestP.UpdatePickBallAndThrowIfSucceded(ballPosXZ,ballDirXZ);	
					}
				}
				else {
					closestP.UpdatePickBallAndThrowIfSucceded(ballPosXZ,ballDirXZ);	
				}
			}
			else {// pick ball and throw if failed. It will also calculate the ball position.
				// Between 9 and 25 units the same tests run with slide added, in the order early
				// pick, dive, slide, running pick. None of them returns, so fielderUpdate2 still
				// runs this frame, and the flag that was set stops the next frame at the early
				// return.
				if(closestDistance < 25.0f) {
						if(canPlayerReachEarlyNormalPick(closestP)) {
							closestP.ReachEarlyNormalPick(fielderRunningSpeed);
							canBeReachEarlyNormalPicked = true;
						}
						else if(canPlayerDive(closestP)) {
							picktype = PickType.divePick;
							Debug.Log("dive");
							closestP.DiveAndGrab(fielderRunningSpeed);				
							canBeDived = true;
						}
						else if(canPlayerSlide(closestP)){
							closestP.SlideAndGetBall(fielderRunningSpeed);
						    canBeSlided = true;
						}
						else if(canPlayerRunPick(closestP)){
							closestP.RunningPick(fielderRunningSpeed);
							canBeRunningPicked = true;						
						}
				}
				closestP.transform.LookAt(closestP.transform.position + closestP.speedV*3);
				closestP.fielderUpdate2();	
			}
		}
	}

	/// <summary>
	/// Determines whether this instance can player dive the specified closestP.
	/// </summary>
	/// <returns><c>true</c> if this instance can player dive the specified closestP; otherwise, <c>false</c>.</returns>
	/// <param name="closestP">Closest p.</param>
	public bool canPlayerDive(Player closestP) {
		// The intercept uses a speed 0.3 below fielderRunningSpeed. The test rejects a course
		// longer than 2000, an intercept sooner than the fielder's timeAfterWhichToInitiateDive,
		// and a fielder within 2.5 units of the ball.
		Vector3 refBallSpeed			= MyMath.setY (BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity,0.0f);
		Vector3 interceptionCourse		= Player.CalculateInterceptCourse (ballPosXZ, refBallSpeed,closestP.transform.position, fielderRunningSpeed - 0.3f);
		float timeToInterceptPoint		= Player.FindClosestPointOfApproach (ballPosXZ, refBallSpeed,closestP.transform.position, interceptionCourse.normalized * (fielderRunningSpeed - 0.3f));
		if(interceptionCourse.magnitude > 2000f || timeToInterceptPoint < closestP.timeAfterWhichToInitiateDive || Vector3.Distance(closestP.transform.position, ballPosXZ) < 2.5f) {
			return false;
		}

		// The fielder dives only if its velocity crosses the ball's path: |cos| below 0.6 means an
		// angle between about 53° and 127°.
		if(Mathf.Abs(Vector3.Dot(refBallSpeed.normalized, closestP.speedV.normalized)) < 0.6f ){
			return true;	
		}
		return false;
	}

	/// <summary>
	/// Determines whether this instance can player slide the specified p.
	/// </summary>
	/// <returns><c>true</c> if this instance can player slide the specified p; otherwise, <c>false</c>.</returns>
	/// <param name="p">P.</param>
	public bool canPlayerSlide(Player p) {
		Vector3 ballSpeed = MyMath.setY (BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity, 0.0f);
		// A ball with no flat speed can never be slid for.
		if(ballSpeed.magnitude > 0) {
			Vector3 interceptionCourse		= Player.CalculateInterceptCourse (ballPosXZ, ballSpeed, p.transform.position, fielderRunningSpeed - 2.0f);
			float timeToInterceptPoint		= Player.FindClosestPointOfApproach (ballPosXZ, ballSpeed,p.transform.position, interceptionCourse.normalized * (fielderRunningSpeed - 1.0f));
			// All of these must hold: a course under 10000, an intercept after 0.3 s and within 5
			// s, an intercept point within 65 units of the world origin but more than 14 from it
			// and more than 13 from the batting wicket, and the fielder moving away from the
			// origin.
			if(interceptionCourse.magnitude < 10000f && timeToInterceptPoint < 5f) {
				Vector3 interceptPos = ballPosXZ + ballSpeed * timeToInterceptPoint;
				if(interceptPos.magnitude < 65f) {
					if((interceptPos - StdPositions.s.battingWicket.position).magnitude > 13.0f && interceptPos.magnitude > 14.0f &&timeToInterceptPoint > 0.3f) {
						if(Vector3.Dot(p.speedV.normalized, p.transform.position.normalized) > 0.0f) {
							return true;	
						}			
					}
				}
			}
		}
		return false;
	}


	/// <summary>
	/// Determines whether this instance can player run pick the specified p.
	/// </summary>
	/// <returns><c>true</c> if this instance can player run pick the specified p; otherwise, <c>false</c>.</returns>
	/// <param name="p">P.</param>
	public bool canPlayerRunPick(Player p) {
		Vector3 ballSpeed 				= MyMath.setY (BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity,0.0f);
		Vector3 interceptionCourse		= Player.CalculateInterceptCourse (ballPosXZ, ballSpeed,p.transform.position, fielderRunningSpeed);
		float timeToInterceptPoint		= Player.FindClosestPointOfApproach (ballPosXZ, ballSpeed,p.transform.position, interceptionCourse.normalized * (fielderRunningSpeed));
		Vector3 interceptPos 			= ballPosXZ + ballSpeed * timeToInterceptPoint;

		// No running pick while the batsmen are taking a run.
		if(BattingManager.bm.takingRun) return false;
		
		// Needs an intercept between 0.26 and 3 s, a course under 1500, a point within 45 units of
		// the origin but more than 4 from it and more than 18 from the batting wicket, the fielder
		// heading toward the origin (dot below -0.1), and isNormalorRunning false.
		if(interceptionCourse.magnitude < 1500f && timeToInterceptPoint > 0.26f && timeToInterceptPoint < 3f && interceptPos.magnitude < 45f) {
			if((interceptPos - StdPositions.s.battingWicket.position).magnitude > 18.0f && interceptPos.magnitude > 4.0f) {
				if(Vector3.Dot(p.speedV.normalized, p.transform.position.normalized) < -0.1 && !isNormalorRunning) {
					return true;	
				}			
				}
		}
		// Logs each test's result whenever no running pick is chosen, except during a run.
		Debug.Log (
			"IC:"+interceptionCourse.magnitude+
			"  timeToInterceptPoint:"+timeToInterceptPoint+
				"  interceptionCourse.magnitude < 1500:" + (interceptionCourse.magnitude < 1500f)+
				"   timeToInterceptPoint > 0.26f:" + (timeToInterceptPoint > 0.26f)+
				"   timeToInterceptPoint < 3f:" + (timeToInterceptPoint < 3f)+
			"  interceptPos.magnitude < 45:" + (interceptPos.magnitude < 45f)+
			"  (interceptPos - StdPositions.s.battingWicket.position).magnitude > 8:" + ((interceptPos - StdPositions.s.battingWicket.position).magnitude > 8.0f)+
				"  interceptPos.magnitude > 4:" + (interceptPos.magnitude > 4.0f)
			
			);
		return false;
	}

	/// <summary>
	/// Determines whether this instance can player reach early and normal pick the specified p.
	/// </summary>
	/// <returns><c>true</c> if this instance can player reach early and normal pick the specified p; otherwise, <c>false</c>.</returns>
	/// <param name="p">P.</param>
	public bool canPlayerReachEarlyNormalPick(Player p) {

		Vector3 ballSpeed 				= MyMath.setY (BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity,0.0f);
		// The intercept starts from where the ball will be after the pick's own duration;
		// interceptPos is still measured from the current ball position.
		Vector3 plannedEarlyBallPos		= ballPosXZ + ballSpeed * PickType.timeRequiredByReachEarlyNormalPickToPick;

		Vector3 interceptionCourse		= Player.CalculateInterceptCourse (plannedEarlyBallPos, ballSpeed,p.transform.position, fielderRunningSpeed);
		float timeToInterceptPoint		= Player.FindClosestPointOfApproach (plannedEarlyBallPos, ballSpeed,p.transform.position, interceptionCourse.normalized * (fielderRunningSpeed));
		Vector3 interceptPos 			= ballPosXZ + ballSpeed * timeToInterceptPoint;

		// While a run is being taken this pick is always allowed, ahead of every other check.
		if(BattingManager.bm.takingRun) return true;

		if(timeToInterceptPoint < 4.0f) {
				// Otherwise it needs an intercept within 4 s, more than 18 units from the batting
				// wicket, and isNormalorRunning true.
				if((interceptPos - StdPositions.s.battingWicket.position).magnitude > 18.0f  && isNormalorRunning) {
					return true;	
				}			
		}
		return false;
	}

	/// <summary>
	/// Assigns fielder Positions.
	/// </summary>
	public void assignPositions() {
		assignFielderPositions(Match.mmd.currentInnings.bowlingTeam.rosterPlayers, currentArrangement);
	}

    /// <summary>
    /// Moves the fielders to the positions of the current arrangement.
    /// </summary>

    public void moveToFieldingPositions()
    {
		MyDebug.log ("assignFieldPositions", this);
        setArrangement(Match.mmd.currentInnings.bowlingTeam.rosterPlayers, currentArrangement);
    }

	public void moveToFieldingPositionsInstantly()
	{
		MyDebug.log ("assignFieldingPositionsInstantly", this);
		setArrangementInstantly( Match.mmd.currentInnings.bowlingTeam.rosterPlayers, currentArrangement );	
	}
	
	
	public void assignFielderPositions(Player[] players, FieldArrangement fa){
		// The setter moves activeIndex only if fa is one of fieldArrangements; otherwise the old
		// index stays.
		currentArrangement	= fa;
		int count			= 0;
		for (int i = 0; i < players.Length; i++) {
			Player p = players[i];
			if(p.playerRole == "fielder3"){
				p.resetFielder();
				p.assignAnimatorRole("fielder3");
				// Fielders take positions in roster order, and each position gets a back link to
				// its player, so fa needs at least as many positions as there are fielder3
				// players.
				p.fieldPosition  = fa.fieldPositions[count];
				fa.fieldPositions[count].player = p;
				count++;
			}
		}
	}
	
	public void setArrangementInstantly(Player[] players, FieldArrangement fa)
	{
		MyDebug.log ( "setArrangement:: p.Length "+ players.Length );
		foreach (Player p in players){
			if(p.playerRole == "fielder3"){
				// Unlike setArrangement, this resets each fielder before it moves; neither method
				// assigns fieldPosition, which assignFielderPositions does.
				p.resetFielder();
				p.assignAnimatorRole("fielder3");
				p.goToFieldingPositionInstantly();
			}
		}
	}

	public void setArrangement(Player[] players, FieldArrangement fa)
	{
		MyDebug.log ( "setArrangement:: p.Length "+ players.Length );
		foreach (Player p in players){
			if(p.playerRole == "fielder3"){
				p.assignAnimatorRole("fielder3");
				p.goToFieldingPosition();
			}
		}
	}

	public FieldArrangement currentArrangement {
		get {
			// Reads by activeIndex, so an index outside fieldArrangements throws here.
			return fieldArrangements[activeIndex];
		}
		set {
			FieldArrangement fa = value;
			for (int i = 0; i < fieldArrangements.Length; i++) {
				if(fieldArrangements[i] == fa){
					activeIndex = i;
					break;
				}
			}
		}
	}
	
	public FieldArrangement[] fieldArrangements;		// all positions available on the field in hierarchial manner.
	
	public int activeIndex;			// current fielding arrangment
	
	private Player[] players;					// all availables players now playing
	/// <summary>
	/// Fielders ranked by intercept time after each selection, with those that cannot intercept at
	/// the end; timeToInterceptList holds the matching times.
	/// </summary>
	public Player[] fielderList;
	public float[] timeToInterceptList;
	private Vector3 bouncePoint 				= Vector3.zero;
	private Vector3 v							= Vector3.zero;
	private Vector3 ballDirXZ;
	private Vector3 ballPosXZ;
	
	private PickType picktype;
	private Player selectedFielder;
	private float selectedFielderValue;
	/// <summary>
	/// Base running speed in units per second; the catch, dive and slide estimates subtract 1, 0.3
	/// or 2 from it.
	/// </summary>
	public float fielderRunningSpeed		= 10.0f;
	
	/// <summary>
	/// How far ahead of the ball, along its heading, the fielder aims when running in to pick; set
	/// to 0 in Start.
	/// </summary>
	public  float pickAnimationDelta;

	private Vector3 positionLastFrame;

	/// <summary>
	/// FielderUpdate sets this on the first travelling frame of a hit; the catch check runs only
	/// while it is false.
	/// </summary>
	public bool justEnteredBallBallHitTravelling;
	private float timeToBounce;
	public bool canBeCatched;
	public bool canBeDived;
	public bool canBeSlided;
    public bool canBeRunningPicked;
	public bool canBeReachEarlyNormalPicked;
	private Player canCatchPlayer;
	private float minTimToReach;

}
