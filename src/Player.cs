/*
 * Keeps one cricket player's per-match batting and bowling tallies and drives that player's model
 * on the field: movement, facing, animator parameters and the fielding routines that take the
 * ball. Deliveries come in through addPlayedBall and addBowledBallAndWicketsTaken, which update
 * the counters and link each delivery record back to this player; resetAllData clears them between
 * matches. Movement goes through goToPosition, whose iTween move calls lookAtTarget by name when
 * it completes; that runs an optional callback and then a coroutine turns the player toward a
 * facing point. Slide, reach-early pick, dive and running pick are coroutines gated by four shared
 * flags, so a new one starts only when none of them is running. Each steers with
 * CalculateInterceptCourse and FindClosestPointOfApproach, parents the shared ball to the right
 * hand, lobs it toward the keeper and advances the innings state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

[RuntimeSerializable(typeof(MonoBehaviour), true, false)]
public class Player : MonoBehaviour
{
	#region Public Consts
	/// <summary>
	/// Field default is minPower, but Start overrides it to 0.8; addPlayedBall then keeps it inside
	/// [minPower, maxPower].
	/// </summary>
	public float power = minPower;
	public const float maxPower = 1F;
	public const float minPower = 0.6F;
	/// <summary>
	/// Besides the per-ball power step, this value is reused by goToPosition as seconds per unit of
	/// distance, so a 20-unit move at multiplier 1 takes 2 seconds.
	/// </summary>
	public const float deltaPower = 0.1F;
    
	/// <summary>
	/// Callback stored by the four-argument goToPosition and called once by lookAtTarget when the
	/// tween finishes; lookAtTarget ignores its float result and clears it afterwards.
	/// </summary>
	public PointerToFunction function;
	#endregion

	#region Batting Variables
	public int runsScored  = 0;                     //no of runs the players has scored in the match (initially 0).
	/// <summary>
	/// The 10 is only the starting capacity; the list grows with every delivery added and is
	/// emptied by resetAllData.
	/// </summary>
	public List<BallChar> deliveriesPlayed = new List<BallChar>(10);      //no of ball the batsman has faced in the match (initially 0).
	public bool isOut = false;                  //if the player is out or not. (initially false)
	public string battingStatus = string.Empty;    //status that is shown in the batting scoreboard.
	
	public int ballsFaced = 0;                     //this is equal to the number of ball(excluding no ball and wide ball the batsman has played).
	public int foursHit = 0;                       //no of four the batsman has hit.
	public int sixesHit = 0;                       //no of six the batsman has hit.
	public BallChar deliveryWhichGotUOut;  
	#endregion

	#region Bowling Variables
	/// <summary>
	/// Only the total and the completed overs carry the serialization attribute; the balls into the
	/// current over are recomputed by the totalValidBallsBowled setter.
	/// </summary>
	[RuntimeSerializeField]
	int _totalValidBallsBowled = 0;					//total balls the bowler has bowled (excluding no ball and wide ball) .
	[RuntimeSerializeField]
	int _oversBowled = 0;
	/// <summary>
	/// Always equal to _totalValidBallsBowled modulo 6 once the property setter has run, so it
	/// stays in the range 0 to 5.
	/// </summary>
	int _currentOverBallsBowled = 0;
	public List<BallChar> deliveriesBowled = new List<BallChar>(10);     //balls the bowler has bowled in the match.
	public int wicketsTaken = 0;                //no of wickets he has taken in the match.
	/// <summary>
	/// Filled from bc.getScore(), whereas runsScored uses bc.getBatsmanScore(), so the two totals
	/// can differ for the same delivery.
	/// </summary>
	public int runsGiven = 0;                   //no of runs he has given in the match(including the the runs given in the extra balls.)
	#endregion

	#region Career Variables 
	public bool hasCelebrated50 = false;        //if the player has celebrates 50 runs in this career yet or not (will be initialised fromcareer data : BattingStats.hasCelebrated50HalfCentury)
	public bool hasCelebrated100 = false;       //if the player has celebrates 100 runs in this career yet or not. (will be initialised fromcareer data : BattingStats.hasCelebrated50HalfCentury)
	#endregion

	#region Player Models

	ModelDefination md;
	public PlayerInfo info;
	
	/// <summary>
	/// Scene references with this attribute are kept out of runtime serialization and are set up at
	/// runtime; playerRenderer itself is found in Awake.
	/// </summary>
	[NonRuntimeSerializedField]
	public PlayerRenderer playerRenderer;           //this is the component that create the look(body and dress) and the name mesh and number mesh of the player.
	
	public FieldPosition fieldPosition;             //this is the field position this player is going to take during the match.

	[NonRuntimeSerializedField]
	public Animator animator;                        //animator of the player.

	[NonRuntimeSerializedField]
	public BatFace bf;
	/// <summary>
	/// Set true when goToPosition starts a tween and false when the tween completes (lookAtTarget)
	/// or is cancelled.
	/// </summary>
	public bool playerStillRunning;

	//not to be confused this is the playerRole and not battingRole or bowlingRole.
	public string _playerRole;

	public bool isCaptain = false;
	#endregion

	#region Fielding Variables
	#endregion

	/// <summary>
	/// Update sets this true every frame while the role is fielder3 and no replay is playing;
	/// nothing in this class sets it back to false.
	/// </summary>
	public bool tempFieldervariable = false;

	#region BowlerTransfroms
	[NonRuntimeSerializedField]
	public Transform rightHandTransform,leftHandTransform,animationBallTransform;
	#endregion

	#region Run Member Variabels
	public Vector3 targetPosition;
	public float speed;
	public Vector3 speedV;
	public float runAccel ;
	public IEnumerator runningRoutine;

	public Vector3 onFinishLookAt;
	/// <summary>
	/// Handle to the facing coroutine started by lookAtTarget, kept so cancelGoToPosition can stop
	/// it; cleared to null after stopping.
	/// </summary>
	public Coroutine  lookAtTargetRoutineRefrence;
	public bool runningToPosition = false;
	int i = 0;
	public bool isControllingInput = false;
	/// <summary>
	/// Root position at the previous Update, used to work out speed and speedV from the frame's
	/// displacement.
	/// </summary>
	Vector3 lastFramePos = Vector3.zero;
	/// <summary>
	/// When set, Update drives the dragBatOnGround animator float from the distance to this crease;
	/// resetAllData clears it.
	/// </summary>
	public Transform targetCrease;
	#endregion

	#region Fielding And Grabbing
	/// <summary>
	/// Fields in this region are the state of the per-frame UpdatePickBallAndThrowIfSucceded
	/// sequence, with timeAccumulator as its clock.
	/// </summary>
	Vector3 ballPositionOnPickStart;
	float timeAccumulator;
	public float runSpeed = 10F;
	public float runningDistanceFromTargetCrease = 100;
	float timeToTake;
	/// <summary>
	/// True means the next UpdatePickBallAndThrowIfSucceded call begins a new pick; it is cleared
	/// on that call and set again after the throw or by resetFielder.
	/// </summary>
	public bool pickBallAndThrowIfSuccededStart = true;
	/// <summary>
	/// Start overrides this to 1; the throw is released this many seconds after the ball settles in
	/// the hand.
	/// </summary>
	public float timeRequiredToThrow = 5;
	/// <summary>
	/// Chosen per pick by UpdatePickBallAndThrowIfSucceded and read by getThrowHand to choose the
	/// hand transform.
	/// </summary>
	public bool isThrowRightHanded;
	public PickType picktype;
	public float pickAnimationDuration;
	#endregion

	#region Catching
	/// <summary>
	/// catchBall triggers the catch animation once the ball is predicted to reach hand height in
	/// less than this many seconds.
	/// </summary>
	float timeAfterWhichToInitiateCatch = 0.65f;
	Vector3 bouncePoint;
	float fielderRunningSpeed;
	float timeToBounce, angle, timeElapsed;

	#endregion

	#region Slide
	public bool isSlidingToGetBall = false;
	/// <summary>
	/// Used twice by slideAndGetBall: as the approach-time threshold that starts the slide and as
	/// the time after which the ball is grabbed.
	/// </summary>
	public float timeAfterWhichToInitiateSlide = 0.52f;
	public float timeToInterceptPoint2;
	#endregion

	#region Reach Early Normal Pick
	public bool isReachEarlyNormalPick = false ;
	/// <summary>
	/// reachEarlyNormalPick triggers its pick once the closest-approach time drops below this
	/// value.
	/// </summary>
	float ptlessThan = 0.1f;
	/// <summary>
	/// Seconds between triggering the reach-early pick and parenting the ball to the hand.
	/// </summary>
	float waitTimeToGrab = 0.25f;
	/// <summary>
	/// The turn toward the keeper advances by deltaTime times this, so at 5 it completes in about
	/// 0.2 seconds.
	/// </summary>
	float rotateLerpmultiple = 5F;
	/// <summary>
	/// Pause after the turn toward the keeper before the ball is lobbed.
	/// </summary>
	float waitbeforeLeaveHand = 0.35F;
	#endregion

	#region Dive
	public bool isDivingToGetBall = false;
	/// <summary>
	/// Same dual role as the slide threshold: start the dive when approach time is below it, and
	/// grab at the latest this long after the dive starts.
	/// </summary>
	public float timeAfterWhichToInitiateDive = 0.7f;
	public float timeToInterceptPoint3;
	/// <summary>
	/// Shared by diveAndGrab and runningPick as fields; slideAndGetBall declares locals of the same
	/// names instead.
	/// </summary>
	float timeToGrab, timePassed;
	#endregion

	#region Running Pick
	public bool isRunningPick = false;
	/// <summary>
	/// Approach-time threshold and grab timeout for runningPick, like the slide and dive values.
	/// </summary>
	float timeAfterWhichToInitiateRunningPick = 0.256f;
	#endregion

	#region InterceptCourse (Run to Get The Ball)
	/// <summary>
	/// Set by fielderCalculateIfCanField and followed by fielderUpdate2; the fielding coroutines
	/// use locals of the same name and do not touch it.
	/// </summary>
	public Vector3 interceptionCourse ;
	/// <summary>
	/// Set to 6 by fielderCalculateIfCanField when no intercept course exists.
	/// </summary>
	public float timeToInterceptPoint; //only used in running to intercept the ball part
	Vector3 v, positionLastFrame;
	Vector3 target;
	bool hasStrafed = false;
	/// <summary>
	/// When true, the holding phase of UpdatePickBallAndThrowIfSucceded throws at once instead of
	/// waiting out timeRequiredToThrow, then sets it back to false.
	/// </summary>
	public bool hasCompletedThrowEvent = false;
	#endregion

	#region Player Basic declarations
	#region Add Balls Played And Function Related To Power

	/// <summary>
	/// Records a faced delivery: adjusts batting power, links the record to this batsman, stores it
	/// and adds to the batting counters.
	/// </summary>
	public void addPlayedBall(BallChar bc)
	{
		// A boundary drops power straight to minPower; any other ball raises it by deltaPower, so
		// 0.8 becomes 0.9, then 1.0, then stays at 1.0 after the clamp.
		if (bc.reachedBoundary)
			power = minPower;
		else
			power += deltaPower;
		
		power = Mathf.Clamp(power, minPower, maxPower);

		// Links the delivery back to this batsman so later code can tell who faced it.
		bc.batsman = this;
		deliveriesPlayed.Add(bc);

		if (bc.isFour)
			foursHit++;

		if (bc.isSix)
			sixesHit++;
		
		runsScored += bc.getBatsmanScore();
		// Wides and no-balls still add their runs above but do not count as a ball faced.
		ballsFaced += (bc.isWideBall || bc.isNoBall) ? 0 : 1;
	}
	#endregion

	#region Bowling Add Balls Played
	/// <summary>
	/// This is the number of valid deliveries that this bowler has bowled this match
	/// </summary>
	/// <value>The total valid balls bowled.</value>
	public int totalValidBallsBowled
	{
		get{  return _totalValidBallsBowled; } 
		set{  
			_totalValidBallsBowled = value; 
			// Integer division splits the total into completed overs and balls into the next: 14
			// valid balls give 2 overs and 2 balls, and 12 give 2 overs and 0 balls.
			_oversBowled = _totalValidBallsBowled / 6 ;
			_currentOverBallsBowled = _totalValidBallsBowled -  _oversBowled * 6;
		}
	}

	/// <summary>
	/// This is the number of over this bowler has bowled this match
	/// </summary>
	/// <value>The overs bowled.</value>
	public int oversBowled { get { return _oversBowled; } }

	/// <summary>
	/// This is the number of balls in his current over, by balls I mean DIRECT BALLS.
	/// </summary>
	/// <value>The current over balls bowled.</value>
	public int currentOverBallsBowled { get { return _currentOverBallsBowled; } }

	/// <summary>
	/// Records a bowled delivery; going through the totalValidBallsBowled property, not its backing
	/// field, keeps the over counts in step.
	/// </summary>
	public void addBowledBallAndWicketsTaken(BallChar bc)
	{
		deliveriesBowled.Add(bc);

		bc.bowler = this;
		// Wides and no-balls do not advance the over count but their runs still go into runsGiven
		// below.
		totalValidBallsBowled += (bc.isWideBall || bc.isNoBall) ? 0 : 1;
		
		if (bc.isWicket)
			wicketsTaken++;
		
		runsGiven += bc.getScore();
	}
	#endregion
	
	#region Reset Data
	/// <summary>
	/// Clears the per-match tallies and delivery lists; power, info, role and position are left as
	/// they are.
	/// </summary>
	public void resetAllData()
	{
		wicketsTaken = 0;
		runsGiven = 0;
		
		runsScored = 0;
		battingStatus = string.Empty;
		// Assigns through the property so the completed-overs and current-over counts also go to
		// zero.
		totalValidBallsBowled = 0;
		isOut = false;
		ballsFaced = 0;
		foursHit = 0;
		sixesHit = 0;
		deliveryWhichGotUOut = null;
		
		
		deliveriesPlayed.Clear();
		deliveriesBowled.Clear();
		
		hasCelebrated50 = false;
		hasCelebrated100 = false;
		// Clearing the crease also makes Update set dragBatOnGround to 0 from the next frame.
		targetCrease = null;
	}
	#endregion

	#region Player Role

	/// <summary>
	/// Setting a role rebuilds the renderer's model for it and then sets root motion: only Bowler2
	/// turns it on, while the other listed roles turn it off and put the animator child back at
	/// local (0, 0, 0.039) with no rotation.
	/// </summary>
	public string playerRole
	{
		get
		{
			return _playerRole;
		}
		set
		{
			_playerRole = value;

			// The renderer is rebuilt before the animator is touched, so playerRenderer must be
			// assigned first; Awake does this.
			playerRenderer.createHighPolyRole( value );
			playerRenderer.refreshModel();
			// Root motion is switched off for every value first, so an unlisted role leaves it off
			// but keeps the ApplyRootMotion component and the model transform as they were.
			animator.applyRootMotion = false;
			switch (value)
			{
			case "Bowler2": //bowler
				   animator.applyRootMotion=true;
					// Each listed role looks up ApplyRootMotion on this object, so the component
					// must be present here.
					GetComponent<ApplyRootMotion>().enabled = true;
				break;
				
			case "Batsman0"://batsman
				// Only the striker publishes its bat face to the static BatFace.bf.
				BatFace.bf = bf;
					animator.applyRootMotion=false;
					GetComponent<ApplyRootMotion>().enabled = false;
					animator.transform.localPosition = new Vector3(0,0,0.039F);
					animator.transform.localRotation = Quaternion.identity;
				break;
			case "Runner1": //batsman
					animator.applyRootMotion=false;
					GetComponent<ApplyRootMotion>().enabled = false;
					animator.transform.localPosition = new Vector3(0,0,0.039F);
					animator.transform.localRotation = Quaternion.identity;
				break;
			case "fielder3": //fielder
					animator.applyRootMotion=false;
					GetComponent<ApplyRootMotion>().enabled = false;
					animator.transform.localPosition = new Vector3(0,0,0.039F);
					animator.transform.localRotation = Quaternion.identity;
				break;
			case "wicketkeeper4": //wicketkeeper
					animator.applyRootMotion=false;
					GetComponent<ApplyRootMotion>().enabled = false;
					animator.transform.localPosition = new Vector3(0,0,0.039F);
					animator.transform.localRotation = Quaternion.identity;
				break;
			case "unAssigned":
					animator.applyRootMotion=false;
					GetComponent<ApplyRootMotion>().enabled = false;
					animator.transform.localPosition = new Vector3(0,0,0.039F);
					animator.transform.localRotation = Quaternion.identity;
				break;
			default:
					break;
				
			}
		}
	}
	#endregion

	#region Batting Throw And Bowler Ball Holding Points
	public Transform ballingHandPosition
	{
		get{

			// Chosen by the bowler's handedness in info, so info must be set before this is read.
			return info.isRightHandedBowler?rightHandTransform:leftHandTransform;
		}
	}

	#endregion

	#endregion

	#region Core

	public void Awake()
	{
		// Done in Awake so the renderer exists before createPlayer, the role setter or
		// resetPlayerMachine use it.
		playerRenderer = GetComponentInChildren<PlayerRenderer>( );
		playerRenderer.hideDemoBallInHand();
	}

	// Use this for initialization
	public void Start () {
		timeRequiredToThrow = 1;
		power = 0.8F;
	}

	/// <summary>
	/// Builds the look from a model definition and labels the name and number meshes; info must
	/// already be assigned.
	/// </summary>
	public void createPlayer(ModelDefination playerModelDefination)
	{

		MyDebug.log("playerDef"+playerModelDefination.name,this);
		playerRenderer.createLook( playerModelDefination); 
		playerRenderer.playerNameTextMesh.text = info.name ;
		// The shirt number is the career runs modulo 100, so 1234 career runs shows "34".
		playerRenderer.playerNumberTextMesh.text = (info.careerStats.runsScored%100).ToString();

	}

	public void goToFieldingPosition()
	{
		// Walks to the fielding position as stored, without mirroring for the batsman's hand, and
		// ends facing the batting position.
		goToPosition ( fieldPosition.position, BattingManager.bm.battingPosition.position);
	}

	public void goToFieldingPositionInstantly()
	{
		// For a left-handed striker the x coordinate is mirrored, so a position at (12, 0, 30)
		// becomes (-12, 0, 30); the player is placed at once and faces the batting position.
		goToPositionInstantly(           Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded ? fieldPosition.position : fieldPosition.position.setX(-fieldPosition.position.x) ,    BattingManager.bm.battingPosition.position);
	}

	/// <summary>
	/// Teleports and turns in one step; no tween runs, so playerStillRunning and the stored
	/// callback are not changed.
	/// </summary>
	public void goToPositionInstantly(Vector3 position, Vector3 onFinishLookAt)
	{
		transform.position = position  ;
		transform.LookAt (onFinishLookAt);
	}
	
	public void goToPosition(Vector3 position, Vector3 onFinishLookAt, float speedMultiplier )
	{
		goToPosition(position, onFinishLookAt,  speedMultiplier, null);
	}

	public void goToPosition(Vector3 position, Vector3 onFinishLookAt)
	{
		goToPosition(position, onFinishLookAt, 1, null);
	}
	
	/// <summary>
	/// Stopping every iTween on this object means OnComplete never fires, so the stored callback is
	/// not run; the facing coroutine is stopped and the player snaps to the last facing point.
	/// </summary>
	public void cancelGoToPosition()
	{
		playerStillRunning =false;
		MyDebug.log("cancelGoToPosition(), StopItween, StopCouroutine");

		iTween.Stop(gameObject);

		if( lookAtTargetRoutineRefrence != null)
		{
			StopCoroutine(lookAtTargetRoutineRefrence);
			lookAtTargetRoutineRefrence=null;
		}
		lookAtTargetRoutineEnded(onFinishLookAt);
	}	
	
	/// <summary>
	/// Stores the callback and final facing point, then tweens the root in a straight line at
	/// constant speed.
	/// </summary>
	public void goToPosition(Vector3 position, Vector3 onFinishLookAt, float speedMutliplier, PointerToFunction onFinishExecute)
	{
		function = onFinishExecute;
		this.onFinishLookAt = onFinishLookAt;
		playerStillRunning =true;
		transform.LookAt(position);
		// The explicit LookRotation is only applied when the target is at least 0.4 away, where
		// the direction vector is not close to zero.
		if (Vector3.Distance(position, transform.position) >= 0.4f)
		transform.rotation =  Quaternion.LookRotation(position - transform.position,Vector3.up);
		// A zero multiplier would divide by zero in the tween time below, so it falls back to 1.
		if(speedMutliplier == 0)
		{
			speedMutliplier= 1;
			MyDebug.log(" SpeedMultiplier cant be 0 (ERROR)");
		}
		// Time is distance times 0.1 divided by the multiplier, so 30 units at multiplier 2 takes
		// 1.5 seconds; on completion iTween calls lookAtTarget on this object with the facing
		// point.
		iTween.MoveTo(transform.gameObject,iTween.Hash("position", position, "time",(position - transform.position).magnitude * deltaPower / speedMutliplier, "easetype", iTween.EaseType.linear, "orienttopath", true, "OnComplete", "lookAtTarget","oncompleteparams" , onFinishLookAt));
	}

	/// <summary>
	/// Reached through iTween's OnComplete: ends the running state, runs and clears the callback
	/// once, then starts the turn toward the facing point.
	/// </summary>
	public void lookAtTarget( Vector3 onFinishLookAt   ) {
		playerStillRunning =false;

		if(function!=null) 
		{

			function();
			function =null;
			
		}

		// The handle is kept so cancelGoToPosition can stop the turn.
		lookAtTargetRoutineRefrence = StartCoroutine( lookAtTargetRoutine( onFinishLookAt ) );
	}


	/// <summary>
	/// Turns the player toward the point a little each frame and stops once close enough in angle
	/// or distance, or when the innings state string is "beginState_0".
	/// </summary>
	public IEnumerator  lookAtTargetRoutine( Vector3 onFinishLookAt ) {
		this.onFinishLookAt = onFinishLookAt;
		while(true)
		{
			// Leaving on the begin state skips the final snap, so the player may stay only partly
			// turned.
			if(Match.mmd.currentInnings.inningStates == "beginState_"+0)
				break;

			// Slerp factor deltaTime times 5 covers a fixed share of the remaining angle each
			// frame, so the turn slows as it nears the target.
			transform.rotation = Quaternion.Slerp(transform.rotation , Quaternion.LookRotation( onFinishLookAt  -transform.position), Time.deltaTime * 5 );
			yield return new WaitForEndOfFrame();
			// Within 0.5 of the point the look direction is near zero length, so the routine snaps
			// and stops instead of turning further.
			if( Vector3.Distance( onFinishLookAt , transform.position ) < 0.5f ){

				lookAtTargetRoutineEnded( onFinishLookAt );
				MyDebug.log("Ended",this);
				break;

			}

			// The turn ends once within 10 degrees of the facing point.
			if( Quaternion.Angle(transform.rotation , Quaternion.LookRotation(onFinishLookAt - transform.position)  ) < 10){

				lookAtTargetRoutineEnded( onFinishLookAt );
				break;
			}

		}

	}

	/// <summary>
	/// Final snap that both turn-stopping paths share, leaving the player looking straight at the
	/// point.
	/// </summary>
	void lookAtTargetRoutineEnded(Vector3 onFinishLookAt)
	{
		transform.LookAt(onFinishLookAt);
	}



	#endregion

	#region Animator Variables

	#region Assign Animator Role
	/// <summary>
	/// Sets the five role booleans so exactly one is true for a known role, then fires
	/// ReAssignPlayerRoleTrigger; for an unknown role only the trigger fires and the booleans keep
	/// their old values.
	/// </summary>
	public void assignAnimatorRole(string playerRole )
	{
		
		switch (playerRole) {
			
		case "Batsman0":
			animator.SetBool("IsBatsmanBool", true);
			
			// Handedness is read from the Player on the animator's parent, so the animator object
			// must sit under a Player.
			animator.SetBool("IsRightHandedBatsman",animator.transform.parent.GetComponent<Player>().info.isRightHanded);
			animator.SetBool("IsKeeperBool", false);
			animator.SetBool("IsRunnerBool", false);
			animator.SetBool("IsFielderBool", false);   
			animator.SetBool("IsBowlingBool", false);
			
			break;
			
		case "Bowler2":
			animator.SetBool("IsBowlingBool", true);
			animator.SetBool("IsBatsmanBool", false);
			animator.SetBool("IsKeeperBool", false);
			animator.SetBool("IsRunnerBool", false);
			animator.SetBool("IsFielderBool", false);
			
			MyDebug.log("<color=gray>ASSIGNED : BowlerRoleToAnimator</color>");
			
			break;
		case "wicketkeeper4":
			animator.SetBool("IsKeeperBool", true);
			animator.SetBool("IsBatsmanBool", false);
			animator.SetBool("IsRunnerBool", false);
			animator.SetBool("IsFielderBool", false);   
			animator.SetBool("IsBowlingBool", false);
		
			break;
		case "Runner1":
			animator.SetBool("IsRunnerBool", true);
			animator.SetBool("IsBatsmanBool", false);
			animator.SetBool("IsKeeperBool", false);
			animator.SetBool("IsFielderBool", false);   
			animator.SetBool("IsBowlingBool", false);
			
			break;
		case "fielder3":
			animator.SetBool("IsFielderBool", true);
			animator.SetBool("IsBatsmanBool", false);
			animator.SetBool("IsKeeperBool", false);
			animator.SetBool("IsRunnerBool", false);
			animator.SetBool("IsBowlingBool", false);
			
			
			MyDebug.log("<color=gray>IsFielderBool</color>",animator.gameObject);
			break;
		default: 
			break;
			
		}
		
		// The trigger is fired for every role string, including unknown ones.
		animator.SetTrigger("ReAssignPlayerRoleTrigger");
		
	}
	
	#endregion
	#endregion

	/// <summary>
	/// Skipped entirely unless a RecordManager exists and is not playing back; otherwise it feeds
	/// speed and the bat-drag blend to the animator.
	/// </summary>
	public void Update()
	{
		if(RecordManager.Instance && !RecordManager.Instance.isPlaying)
		{
			if(Time.deltaTime != 0)
			{
				// Speed is frame displacement over frame time: moving 0.2 units in 0.02 seconds
				// gives 10.
				speed = (transform.position - lastFramePos).magnitude / Time.deltaTime;
				speedV = (transform.position - lastFramePos) / Time.deltaTime;
				
				// Updated before the crease check, so the distance below uses this frame's
				// position.
				lastFramePos = transform.position;

				animator.SetFloat("speed",speed);
				if(targetCrease != null)
				{
					Debug.Log("jj l");
					// A dot product above 0.75 means the player faces within about 41 degrees of
					// the crease; when facing away the drag value keeps its last setting.
					if(Vector3.Dot( transform.forward , (targetCrease.position -lastFramePos).normalized )>0.75F)
					{
						// Gives 1 within 4 units of the crease, 0 beyond 5, and a linear blend
						// between: at 4.5 units the value is 0.5.
						runningDistanceFromTargetCrease = (1-Mathf.Clamp(Vector3.Distance(targetCrease.position , lastFramePos) -4 , 0,1))/1;
						
						
						animator.SetFloat("dragBatOnGround",runningDistanceFromTargetCrease);
						Debug.Log("jj "+runningDistanceFromTargetCrease);
					}
					
				}
				else
				{
					animator.SetFloat("dragBatOnGround",0);
				}
			}
			else
			{
				// A zero frame time, such as while paused, would divide by zero, so speed is
				// reported as 0.
				speed = 0;
				runningDistanceFromTargetCrease = 0;
				animator.SetFloat("speed",speed);
			}
			
			switch (playerRole) {
				
			case "Batsman0":
				break;
			case "Runner1":
				break;
			case "Bowler2":
				break;
			case "fielder3":
				tempFieldervariable = true;
				break;
			case "wicketkeeper4":
				break;
			}
		}
		
	}
	#region Fielders Actions

	#region Fielding

	/// <summary>
	/// Hand for holding and throwing, chosen by isThrowRightHanded, which
	/// UpdatePickBallAndThrowIfSucceded sets.
	/// </summary>
	public Transform getThrowHand{

		get {return isThrowRightHanded? rightHandTransform:leftHandTransform; }
	}

	#region Catching
	/// <summary>
	/// Stores the catch parameters in fields and starts catchBall; it checks none of the pick
	/// flags.
	/// </summary>
	public void CatchTheBall(Vector3 bouncePoint,float fielderRunningSpeed,float timeToBounce,float angle)
	{
		this.bouncePoint = bouncePoint;
		this.fielderRunningSpeed = fielderRunningSpeed;
		this.timeToBounce = timeToBounce;
		this.angle = angle;
		StartCoroutine(catchBall());
	}
	/// <summary>
	/// Runs a catch in four phases: run to the bounce point, wait until the ball is due at hand
	/// height, shift the body so the hand meets the ball, then after 1.3 seconds decide the
	/// dismissal and reset the innings.
	/// </summary>
	public IEnumerator catchBall()
	{
		Transform ballT = BallInformationHolder.ballInfo.transform;

		// Offset from the root to the catching hand in local space; its y of 0.62 is the height
		// used to time the catch.
		Vector3 deltaHandToRoot = new Vector3(0,62f,22)/100f;

		//reach bounce Point
		timeElapsed = 0;
		Debug.Log("HERE 1 : CATCH");

		while(true)
		{
			Vector3 ballPosXZ = BallInformationHolder.ballInfo.transform.position;
			ballPosXZ.y = 0;
			
			timeElapsed += Time.deltaTime;
			// Arrival is accepted when the point is less than two frames of running away, for
			// example 0.32 units at speed 8 and 0.02-second frames, so the player does not
			// overshoot.
			if((bouncePoint - transform.position).magnitude < 2*Time.deltaTime*fielderRunningSpeed)
			{
				Debug.Log("HERE 1.5 : CATCH");
				transform.position = bouncePoint;
				transform.LookAt(ballPosXZ);
				yield return null;
				break;
			}
			Debug.Log("HERE 1.1 : CATCH");
            
			transform.position = transform.position + (bouncePoint - transform.position).normalized * Time.deltaTime * fielderRunningSpeed;
			// speedV comes from Update's previous frame, so the player faces the way it was last
			// moving.
			transform.LookAt(transform.position + speedV);
			yield return null;
		}
		Debug.Log("HERE 2 : CATCH");

		// Both the trigger check and the countdown in the next phase use this, assuming gravity of
		// -9.81 and not the physics setting.
		float ballReachingBouncePosInSec;
		//wait till you can catch
		while(true)
		{
			timeElapsed += Time.deltaTime;
			ballReachingBouncePosInSec = projectileWillReachTargetYIn(ballT.GetComponent<Rigidbody>().velocity.y, -9.81F, ballT.position.y, deltaHandToRoot.y );
			Debug.Log("HERE 2.5 --- ballReachingBouncePosInSec : "+ ballReachingBouncePosInSec+" timeAfterWhichToInitiateCatch : "+timeAfterWhichToInitiateCatch);

			// A predicted time of 0 from projectileWillReachTargetYIn, when the ball never reaches
			// hand height, also passes this test and starts the catch at once.
			if(ballReachingBouncePosInSec < timeAfterWhichToInitiateCatch)
			{
				animator.SetInteger("Fld_PickType", PickType.catchPick.Fld_PickType);
				animator.SetTrigger("Fld_pickBall");
				break;
			}
			yield return null;

		}

		Debug.Log("HERE 3 : CATCH");

		while(true)
		{
			yield return null;
			// Counting this down makes the catch finish by the predicted time even if the hand
			// never gets within 0.5 of the ball.
			ballReachingBouncePosInSec -= Time.deltaTime;
			timeElapsed += Time.deltaTime;

			float projectAtY = deltaHandToRoot.y;

			Vector3 handPos = (transform.position + transform.rotation * deltaHandToRoot);

			// Within 15 units the whole body is moved each frame so the hand sits where the ball
			// is predicted to cross hand height, its horizontal velocity times the time to fall.
			if(Vector3.Distance(ballT.position , transform.position)< 15)
			{
				float t = projectileWillReachTargetYIn(ballT.GetComponent<Rigidbody>().velocity.y, -9.81F, ballT.position.y, deltaHandToRoot.y );
				Vector3 pt = (MyMath.setY( ballT.GetComponent<Rigidbody>().velocity,0)*t + ballT.position ).setY( deltaHandToRoot.y);
				Vector3 shiftBy = pt - handPos;
				transform.position += shiftBy;

			}
			if(Vector3.Distance(ballT.position , handPos) < 0.5F || ballReachingBouncePosInSec < 0)
			{

				Debug.Log("HERE 4 : CATCH");
				
				// Parenting to the hand and making the body kinematic stops physics from moving
				// the ball while it is held.
				ballT.parent = rightHandTransform;
				BallInformationHolder.ballInfo.transform.position = rightHandTransform.position;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody>().velocity = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody>().useGravity = false;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody>().isKinematic = true;
				BallInformationHolder.ballInfo.resetRigidBall();
				animator.SetInteger("Fld_ThrowType" , 1);
				animator.SetTrigger("Fld_standAfterPick");

				CommentryAudio.ca.NiceCatchSentence();
				break;
			}

		}

		float time = 0;
		while(true)
		{
			yield return 0;
			time+= Time.deltaTime;

			if(time > 1.3f)
			{
				Debug.Log("HERE 5");
				BallInformationHolder.ballInfo.transform.parent = null;
				BallInformationHolder.ballInfo.transform.position =getThrowHand.position;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody>().isKinematic = true;


				// On a no-ball or free hit the fielder and spot are recorded but no wicket is
				// given.
				if(BallInformationHolder.ballInfo.ballchar.isNoBall || BallInformationHolder.ballInfo.ballchar.isFreeHit)
				{

					BallInformationHolder.ballInfo.ballchar.fieldedBy = this;
					BallInformationHolder.ballInfo.ballchar.fieldedAt = transform.position;

				}
				else
				{
					// Otherwise the catch dismisses the current striker, who keeps this delivery
					// as the ball that got them out.
					BallInformationHolder.ballInfo.ballchar.isWicket = true;
					BallInformationHolder.ballInfo.ballchar.outType = OUT_TYPE.CATCH;
					
					BallInformationHolder.ballInfo.ballchar.fieldedBy = this;
					BallInformationHolder.ballInfo.ballchar.fieldedAt = transform.position;
					Match.mmd.currentInnings.battingTeam.currentBatsman.isOut = true;
					Match.mmd.currentInnings.battingTeam.currentBatsman.deliveryWhichGotUOut = BallInformationHolder.ballInfo.ballchar;
					
					CommentryAudio.ca.playAudio(CommentrySoundPack.csp.ThatsOuttCaughtInTheField);
				}
				
				// Any run in progress is cancelled for the striker and the runner, and their
				// animation speed is restored, so neither keeps heading to the crease after the
				// dismissal.
				if (BattingManager.bm.takingRun == true)
				{
					Player endPlayer = Match.mmd.currentInnings.battingTeam.currentBatsman;
					endPlayer.cancelGoToPosition();
					endPlayer.animator.speed = 1;
				
					endPlayer = Match.mmd.currentInnings.battingTeam.runner;
					endPlayer.cancelGoToPosition();
					endPlayer.animator.speed = 1;
				}
				
				// Unlike the ground picks, which move the innings to ballReturningBack, a catch
				// sends it back to the begin state.
				Match.mmd.currentInnings.changeState_ballDelivered_BeginState();
				
				break;
			}
			
		}
		
		// Analytics label is "Inner Circle" when the catch is within 30 units of the world origin.
		GaRef.o.ga.LogEvent("Fielding","Catch",transform.position.magnitude < 30 ? "Inner Circle" : "Outer Circle",1);
	}
	#endregion



	#region SlideAndCollect

	/// <summary>
	/// Starts a slide only when no pick flag is set; slideAndGetBall sets its own flag before its
	/// first yield, so a second call in the same frame is refused.
	/// </summary>
	public void SlideAndGetBall( float fielderRunningSpeed)
	{
		Debug.Log("HERE 1: Slide");
		if( !(isReachEarlyNormalPick || isSlidingToGetBall || isDivingToGetBall || isRunningPick ))
		{
			this.fielderRunningSpeed = fielderRunningSpeed;
			StartCoroutine(slideAndGetBall());
		}
	}
	
	IEnumerator slideAndGetBall()
	{
			isSlidingToGetBall = true;
		 // The hand offset declared next, 0.362 to the side and 0.517 ahead in local space, is
		 // where the ball is met during the slide.
		 Transform ballT = BallInformationHolder.ballInfo.transform;
				Rigidbody ballR = ballT.GetComponent<Rigidbody>();
				//Sets the reach point for slide
				Vector3 deltaHandToRoot = new Vector3(-362f,0f,517f) / 1000f;
			
		
		
		          Debug.Log("HERE 2: Slide");
				Vector3 interceptionCourse;
				//Track the ball
				while (true) {
						Vector3 ballV = ballR.velocity.setY (0);
						Vector3 ballPosXZ = ballT.position.setY (0);
						Vector3 handPos = transform.position + transform.rotation * deltaHandToRoot;
						// The course is aimed with a speed 2 below the fielder's and the approach
						// time with 1 below, while movement below uses the full speed.
						interceptionCourse = CalculateInterceptCourse (ballPosXZ, ballV, handPos, FieldManager.fm.fielderRunningSpeed - 2);
				
						Debug.DrawLine (handPos, interceptionCourse + handPos);
				
						timeToInterceptPoint2 = FindClosestPointOfApproach (ballPosXZ, ballV, handPos, interceptionCourse.normalized * (FieldManager.fm.fielderRunningSpeed - 1));
				
						// The absolute closest-approach time is used as a length along the course
						// to place the aim point.
						Vector3 interceptPoint = handPos + interceptionCourse.normalized * Mathf.Abs (timeToInterceptPoint2);
				
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (interceptPoint - handPos), Time.deltaTime * 10);
				
						Vector3 newHandPos = transform.position + transform.rotation * deltaHandToRoot;
				
						// After turning, the body is shifted back by the hand's movement, so the
						// turn pivots about the hand and not the root.
						Vector3 shiftBy = handPos - newHandPos;
				
						transform.position += shiftBy;
				
						transform.position += interceptionCourse.normalized * Time.deltaTime * FieldManager.fm.fielderRunningSpeed;
				
						// A negative approach time, meaning the ball has passed its closest point,
						// also meets this test and starts the slide.
						if (timeToInterceptPoint2 < timeAfterWhichToInitiateSlide) {
				
								Debug.Log ("HERE 3: Slide");
								animator.SetInteger ("Fld_PickType", PickType.slidePickAndThrow.Fld_PickType);
								animator.SetTrigger ("Fld_pickBall");
				
								// The control shifts to slide here
								yield return null;
				
								break;
				
						}
						yield return null;
				}
				//Change the player's state to get ready to slide
		
				
				Debug.Log ("HERE 4: Slide");
				// The slide keeps moving along the last course for the same time as the trigger
				// threshold before the ball is taken.
				float timeToGrab = timeAfterWhichToInitiateSlide;
				float timePassed = 0;
		//Making the player slide and grab the ball when timePassed > timeToGrab
				while (true) {
						timePassed += Time.deltaTime;
						transform.position += interceptionCourse.normalized * Time.deltaTime * FieldManager.fm.fielderRunningSpeed;
				
						if (timePassed > timeToGrab) {
				
								Debug.Log ("HERE 5: Slide");
								ballT.parent = rightHandTransform;
								BallInformationHolder.ballInfo.transform.position = rightHandTransform.position;
								BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity = Vector3.zero;
								BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().useGravity = false;
								
								BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
								BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().isKinematic = true;
						
						
								BallInformationHolder.ballInfo.resetRigidBall ();
						
								animator.SetInteger ("Fld_ThrowType", 1);
								animator.SetTrigger ("Fld_standAfterPick");
						
								yield return null;
								break;
						}
				
						yield return null;
			}
				Debug.Log ("HERE 6: Slide");
				CommentryAudio.ca.NiceFielding2Words();
				
			
				yield return new WaitForSeconds (0.1f);
		
					Quaternion startRotation = transform.rotation;
					float lerpTime = 0;

		while(true)
			{
				// The turn toward the keeper completes in about a third of a second.
				lerpTime += Time.deltaTime * 3;
				// The fielder turns toward the keeper, as in the reach-early pick.
				transform.rotation = Quaternion.Lerp( startRotation ,Quaternion.LookRotation(WicketKeeperManager.wkm.keperPosition.position-transform.position),lerpTime);
					if(lerpTime > 1)
					{   break;
					}
				yield return null;
			}
			
		
		 yield return new WaitForSeconds(0.90f);
		ballT.parent = null;
		ballT.position = rightHandTransform.position;
		ballR.isKinematic = true;
		// The ball is released at the hand and lobbed to one unit above the keeper's stumping
		// position; the flag is cleared only at the end, so no other pick starts before the throw.
		BallInformationHolder.ballInfo.iTweenLobFromTo(ballT.position,StdPositions.s.keeperPositionForStumping.position+Vector3.up*1);
		
		
		BallInformationHolder.ballInfo.ballchar.fieldedBy = this;
		BallInformationHolder.ballInfo.ballchar.fieldedAt = transform.position;
		Match.mmd.currentInnings.changeState_BallHittedTravelling_ballReturningBack();
		Debug.Log ("HERE 7: Slide");
		
		isSlidingToGetBall = false;
		GaRef.o.ga.LogEvent("Fielding","SlideToGetBall",transform.position.magnitude < 30 ? "Inner Circle" : "Outer Circle",1);
	}
	
	#endregion
	
	#region Normal Pick When Reached Early To Ball
	
	
	/// <summary>
	/// Same start rule as SlideAndGetBall, but starts the reach-early pick.
	/// </summary>
	public void ReachEarlyNormalPick( float fielderRunningSpeed)
	{
		
		//Assigns the fielder speed here
		//Checks which other fielding action is taking place
		//If neither of them are taking place it execute the function
		Debug.Log("HERE 1: Slide");
		
		if( !(isReachEarlyNormalPick || isSlidingToGetBall || isDivingToGetBall || isRunningPick ))
		{
			this.fielderRunningSpeed = fielderRunningSpeed;
			StartCoroutine(reachEarlyNormalPick());
		}
	}
	
	IEnumerator reachEarlyNormalPick()
	{

		isReachEarlyNormalPick = true;
		// Uses a hand offset of 0.317 straight ahead of the root, declared below.
		Transform ballT = BallInformationHolder.ballInfo.transform;
		Rigidbody ballR = ballT.GetComponent<Rigidbody>();
		//Sets the reach point for slide
		Vector3 deltaHandToRoot = new Vector3(0f,0f,0.317f);

		//if the ball speed is less than 0.1 then there will be a mod with zero (infinity) I am changing position so that it doesnt go to infi
		
		
		Debug.Log("HERE 2: reachEarlyNormalPick");
		//Track the ball
		while (true) {
			Vector3 ballV = ballR.velocity.setY (0);

            // Aims ahead of the ball by its velocity times the pick's lead time, except below a
            // speed of 0.1, where the current ball position is used.
            Vector3 ballPosXZ = ballV.magnitude > (0.1f) ? ballT.position.setY( 0)+ ballV * PickType.timeRequiredByReachEarlyNormalPickToPick : ballT.position.setY (0);
			Vector3 handPos = transform.position + transform.rotation * deltaHandToRoot;
			Vector3 interceptionCourse = CalculateInterceptCourse (ballPosXZ, ballV, handPos, FieldManager.fm.fielderRunningSpeed - 2);
			
			Debug.DrawLine (handPos, interceptionCourse + handPos);
			
			timeToInterceptPoint2 = FindClosestPointOfApproach (ballPosXZ, ballV, handPos, interceptionCourse.normalized * (FieldManager.fm.fielderRunningSpeed - 1));
			
			Vector3 interceptPoint = handPos + interceptionCourse.normalized * Mathf.Abs (timeToInterceptPoint2);
			
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (interceptPoint - handPos), Time.deltaTime * 10);
			
			Vector3 newHandPos = transform.position + transform.rotation * deltaHandToRoot;
			
			Vector3 shiftBy = handPos - newHandPos;
			
			transform.position += shiftBy;
			
			transform.position += interceptionCourse.normalized * Time.deltaTime * FieldManager.fm.fielderRunningSpeed;
			
			// The pick starts once the ball is almost level, and the root is then placed on the
			// aim point.
			if (timeToInterceptPoint2 < ptlessThan) {
				
				Debug.Log ("HERE 3: reachEarlyNormalPick");
				animator.SetInteger ("Fld_PickType", 8);
				animator.SetTrigger ("Fld_pickBall");

				transform.position = interceptPoint;
				// The control shifts to slide here
				yield return null;
				
				break;
				
			}
			yield return null;
		}
		//Change the player's state to get ready to slide
		
		
		Debug.Log ("HERE 4: reachEarlyNormalPick");
		float timePassed = 0;

		while (true) {
			timePassed += Time.deltaTime;

			
			if (timePassed > waitTimeToGrab) {
				
				Debug.Log ("HERE 5: reachEarlyNormalPick");
				ballT.parent = rightHandTransform;
				// Zero local position puts the ball exactly on the hand rather than copying its
				// world position.
				BallInformationHolder.ballInfo.transform.localPosition = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().useGravity = false;
				
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().isKinematic = true;
				
				
				BallInformationHolder.ballInfo.resetRigidBall ();
				yield return null;
				break;
			}
			
			yield return null;
		}
		
		Debug.Log ("HERE 6: reachEarlyNormalPick");
		CommentryAudio.ca.NiceFielding2Words();
		
		
		yield return new WaitForSeconds (0.1f);

		Quaternion startRotation = transform.rotation;
		float lerpTime = 0;

		while(true)
		{
			lerpTime += Time.deltaTime * rotateLerpmultiple;
			transform.rotation = Quaternion.Lerp( startRotation ,Quaternion.LookRotation(WicketKeeperManager.wkm.keperPosition.position-transform.position),lerpTime);
			if(lerpTime > 1)
			{   
				// Lerp factors above 1 are treated as 1, so the final assignment makes the facing
				// exact.
				transform.rotation = Quaternion.LookRotation(WicketKeeperManager.wkm.keperPosition.position-transform.position);
				break;
			}
			yield return null;
		}

	

		yield return new WaitForSeconds(waitbeforeLeaveHand);
		
		// The ball keeps its world position from the hand when unparented, and the lob starts
		// there.
		ballT.parent = null;

		ballR.isKinematic = true;

		BallInformationHolder.ballInfo.iTweenLobFromTo(ballT.position,StdPositions.s.keeperPositionForStumping.position+Vector3.up*1);
		
		
		BallInformationHolder.ballInfo.ballchar.fieldedBy = this;
		BallInformationHolder.ballInfo.ballchar.fieldedAt = transform.position;
		Match.mmd.currentInnings.changeState_BallHittedTravelling_ballReturningBack();
		
		Debug.Log ("HERE 7: reachEarlyNormalPick");
		isReachEarlyNormalPick = false;
		GaRef.o.ga.LogEvent("Fielding","ReachEarlyNormalPick",transform.position.magnitude < 30 ? "Inner Circle" : "Outer Circle",1);
	}
	
	#endregion
	
	#region DiveAndGrab
	
	/// <summary>
	/// Same start rule as the other picks, but for the dive.
	/// </summary>
	public void DiveAndGrab(float fielderRunningSpeed)
	{
		
		//Assigns the fielder speed here
		//Checks which other fielding action is taking place
		//If neither of them are taking place it execute the function
		Debug.Log("HERE 1: Dive");
		
		if( !(isReachEarlyNormalPick || isDivingToGetBall || isSlidingToGetBall || isRunningPick)) 
		{
			this.fielderRunningSpeed = fielderRunningSpeed;
			StartCoroutine(diveAndGrab());
		}


	}
	
	IEnumerator diveAndGrab()
	{
		
		isDivingToGetBall = true;
		Transform ballT = BallInformationHolder.ballInfo.transform;
		Rigidbody ballR = ballT.GetComponent<Rigidbody>();
		//Sets the reach point for slide
		Vector3 deltaHandToRoot = new Vector3(-452, 0 , 1633)/1000f;
		
		
		// The dive hand offset declared above reaches 1.633 ahead and 0.452 to the side, so the
		// dive is triggered while the ball is still well short of the body.
		Debug.Log("HERE 2 : Dive");
		Vector3 interceptionCourse;
		//Track the ball
		while (true)
		{
			Vector3 ballV = ballR.velocity.setY (0);
			Vector3 ballPosXZ = ballT.position.setY (0);
			Vector3 handPos = transform.position + transform.rotation * deltaHandToRoot; 
			
			interceptionCourse = CalculateInterceptCourse(ballPosXZ, ballV, handPos , FieldManager.fm.fielderRunningSpeed - 1);
			
			Debug.DrawLine(handPos, interceptionCourse + handPos);
			
			timeToInterceptPoint3 = FindClosestPointOfApproach(ballPosXZ, ballV, handPos ,interceptionCourse.normalized * (FieldManager.fm.fielderRunningSpeed - 0.5f));
			
			Vector3 interceptPoint = handPos + interceptionCourse.normalized * Mathf.Abs(timeToInterceptPoint3);
			
			transform.rotation = Quaternion.Slerp( transform.rotation , Quaternion.LookRotation( interceptPoint - handPos ) , Time.deltaTime*10);
			
			Vector3 newHandPos = transform.position + transform.rotation * deltaHandToRoot;
			
			Vector3 shiftBy = handPos - newHandPos;
			
			transform.position += shiftBy;
			
			transform.position += interceptionCourse.setY(0).normalized * Time.deltaTime * FieldManager.fm.fielderRunningSpeed;
			
			if (timeToInterceptPoint3 < timeAfterWhichToInitiateDive)
			{
				
				Debug.Log("HERE 3: Dive");
				
				animator.SetInteger("Fld_PickType" , PickType.divePick.Fld_PickType);
					
				animator.SetTrigger ("Fld_pickBall");
					
				// The control shifts to overhand pick here
				yield return null;			
				break;
			}		
			yield return null;
		}

		
		Debug.Log ("HERE 4: Dive");
		// Stored in the shared field, so the grab happens at latest 0.7 seconds after the dive
		// starts, or earlier when the ball comes within 0.5 of the hand.
		timeToGrab = timeAfterWhichToInitiateDive;

		timePassed = 0;
		
		while(true)
		{
			timePassed += Time.deltaTime;


			
			Vector3 ballV = ballR.velocity.setY (0);
			Vector3 ballPosXZ = ballT.position.setY (0);
			Vector3 handPos = transform.position + transform.rotation * deltaHandToRoot; 
			
			interceptionCourse = CalculateInterceptCourse(ballPosXZ, ballV, handPos , FieldManager.fm.fielderRunningSpeed );
			
			Debug.DrawLine(handPos, interceptionCourse + handPos);
			
			timeToInterceptPoint3 = FindClosestPointOfApproach(ballPosXZ, ballV, handPos ,interceptionCourse.normalized * (FieldManager.fm.fielderRunningSpeed));
			
			Vector3 interceptPoint = handPos + interceptionCourse.normalized * Mathf.Abs(timeToInterceptPoint3);
			
			// The slow 0.5 Slerp factor keeps the body mostly on its line once airborne while it
			// still drifts toward the ball.
			transform.rotation = Quaternion.Slerp( transform.rotation , Quaternion.LookRotation( interceptPoint - handPos ) , Time.deltaTime*0.5F);





			Vector3 newHandPos = transform.position + transform.rotation * deltaHandToRoot;
			
			Vector3 shiftBy = handPos - newHandPos;
			
			transform.position += shiftBy;
			
			transform.position += interceptionCourse.setY(0).normalized * Time.deltaTime * FieldManager.fm.fielderRunningSpeed;


			if ( timePassed > timeToGrab || Vector3.Distance(ballT.position , handPos) < .5F )
			{
				
				Debug.Log("HERE 5: Dive");
				ballT.parent = rightHandTransform;
				BallInformationHolder.ballInfo.transform.position = rightHandTransform.position;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().useGravity = false;
				
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().isKinematic = true;
				
				
				BallInformationHolder.ballInfo.resetRigidBall ();
				
				animator.SetInteger("Fld_ThrowType", 1);
				animator.SetTrigger("Fld_standAfterPick");
				yield return null;
				break;
			}
			
			yield return null;
		}
		
		
		CommentryAudio.ca.NiceFielding2Words();
		Debug.Log("HERE 6: Dive");


		// For half a second after the grab the forward step shrinks linearly to zero while the
		// body drops 5 units per second; at 0.25 seconds left the player moves at half speed.
		float fallTime = 0.5f ;
		while(true)
		{
			fallTime -= Time.deltaTime;

			Vector3 position = transform.position + interceptionCourse.setY(0).normalized * Time.deltaTime * FieldManager.fm.fielderRunningSpeed * fallTime/0.5F;
			position.y -= ( Time.deltaTime * 5 );
			// Height is floored at 0, and the body is set exactly to ground level when the fall
			// ends.
			position.y = position.y <0 ? 0 : position.y;

			if(fallTime < 0)
			{
				transform.position = transform.position.setY(0);
				
				break;
			}
			else
			{
				transform.position = position;
			}
			yield return null;
		}


		// Delay before the player turns to the batting wicket, which takes about 0.2 seconds, then
		// waits 0.3 seconds and lobs to the keeper.
		yield return new WaitForSeconds(1.3f);




		Quaternion startRotation = transform.rotation;
		float lerpTime = 0;

		while(true)
		{
			lerpTime += Time.deltaTime * 5;
			transform.rotation = Quaternion.Slerp( startRotation , Quaternion.LookRotation(StdPositions.s.battingWicket.position-transform.position),lerpTime);
			if(lerpTime > 1)
			{   
				break;
			}
			yield return null;
		}



		yield return new WaitForSeconds(0.3f);
		ballT.parent = null;
		ballT.position = rightHandTransform.position;
		
		ballR.isKinematic = true;
		BallInformationHolder.ballInfo.iTweenLobFromTo(ballT.position,StdPositions.s.keeperPositionForStumping.position+Vector3.up*1);
		
		
		BallInformationHolder.ballInfo.ballchar.fieldedBy = this;
		BallInformationHolder.ballInfo.ballchar.fieldedAt = transform.position;
		Match.mmd.currentInnings.changeState_BallHittedTravelling_ballReturningBack();
		
		Debug.Log("HERE 7: Dive");


		GaRef.o.ga.LogEvent("Fielding","DivingToGetBall",transform.position.magnitude < 30 ? "Inner Circle" : "Outer Circle",1);
		// The flag is cleared after the analytics call, so the whole dive blocks other picks.
		isDivingToGetBall = false;
	}


	#endregion
	
	#region RunningPick
	
	/// <summary>
	/// Same start rule as the other picks; the speed passed in drives the follow-through run after
	/// the pick.
	/// </summary>
	public void RunningPick(float fielderRunningSpeed)
	{
		Debug.Log("HERE 1: Running Grab");
		if( !(isReachEarlyNormalPick || isRunningPick || isSlidingToGetBall || isDivingToGetBall) )
		{
			this.fielderRunningSpeed = fielderRunningSpeed;
			StartCoroutine(runningPick());
		}
		
	}
	
	public IEnumerator runningPick()
	{
		
		isRunningPick = true;
		Transform ballT = BallInformationHolder.ballInfo.transform;
		Rigidbody ballR = ballT.GetComponent<Rigidbody>();
		//Sets the reach point for slide
		Vector3 deltaHandToRoot = new Vector3(0.15f,0,0.1f);
		
		
		
		// The hand offset declared above, 0.15 to the side and 0.1 ahead, sits close to the body
		// because the ball is taken on the run.
		Debug.Log("HERE 2 : RunningPick");
		//Track the ball
		while (true) {
			
			Vector3 ballV = ballR.velocity.setY (0);
			
			Vector3 ballPosXZ = ballT.position.setY (0);
			
			Vector3 handPos = transform.position + transform.rotation * deltaHandToRoot;
			
			Vector3 interceptionCourse = CalculateInterceptCourse (ballPosXZ, ballV, handPos, FieldManager.fm.fielderRunningSpeed);
			
			Debug.DrawLine (handPos, interceptionCourse + handPos);
			
			timeToInterceptPoint3 = FindClosestPointOfApproach (ballPosXZ, ballV, handPos, interceptionCourse.normalized * (FieldManager.fm.fielderRunningSpeed - 0.01f));
			
			Vector3 interceptPoint = handPos + interceptionCourse.normalized * Mathf.Abs (timeToInterceptPoint3);
			
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (interceptPoint - handPos), Time.deltaTime * 10);
			
			Vector3 newHandPos = transform.position + transform.rotation * deltaHandToRoot;
			
			Vector3 shiftBy = handPos - newHandPos;
			
			transform.position += shiftBy;
			
			transform.position += interceptionCourse.setY(0).normalized * Time.deltaTime * FieldManager.fm.fielderRunningSpeed;
			
			if (timeToInterceptPoint3 < timeAfterWhichToInitiateRunningPick) {
				
				Debug.Log ("HERE 3: RunningPick");
				
				animator.SetInteger ("Fld_PickType", PickType.runningPick.Fld_PickType);
				
				animator.SetTrigger ("Fld_pickBall");
				
				// The control shifts to overhand pick here
				yield return null;
				break;
			}
			yield return null;
		}
		//Change the player's state to get ready to slide
		
		
		Debug.Log ("HERE 4: RunningPick");
		timeToGrab = timeAfterWhichToInitiateRunningPick;
		timePassed = 0;
		
		//Making the player slide and grab the ball when timePassed > timeToGrab
		while (true) {
			timePassed += Time.deltaTime;
			
			Vector3 ballV = ballR.velocity.setY (0);
			Vector3 ballPosXZ = ballT.position.setY (0);
			Vector3 handPos = transform.position + transform.rotation * deltaHandToRoot; 
			
			Vector3 interceptionCourse = CalculateInterceptCourse(ballPosXZ, ballV, handPos , FieldManager.fm.fielderRunningSpeed);
			
			Debug.DrawLine(handPos, interceptionCourse + handPos);
			
			timeToInterceptPoint3 = FindClosestPointOfApproach(ballPosXZ, ballV, handPos ,interceptionCourse.normalized * (FieldManager.fm.fielderRunningSpeed));
			
			Vector3 interceptPoint = handPos + interceptionCourse.normalized * Mathf.Abs(timeToInterceptPoint3);
			
			transform.rotation = Quaternion.Slerp( transform.rotation , Quaternion.LookRotation( interceptPoint - handPos ) , Time.deltaTime*0.5F);
			
			
			
			Vector3 newHandPos = transform.position + transform.rotation * deltaHandToRoot;
			
			Vector3 shiftBy = handPos - newHandPos;
			
			transform.position += shiftBy;
			
			transform.position += interceptionCourse.setY(0).normalized * Time.deltaTime * FieldManager.fm.fielderRunningSpeed;

			
			// The grab happens after 0.256 seconds or when the ball is within 0.4 of the hand.
			if ( timePassed > timeToGrab || Vector3.Distance(ballT.position , handPos) < .4F)
			{
				
				Debug.Log("HERE 5: RunningPick");
				ballT.parent = rightHandTransform;
				BallInformationHolder.ballInfo.transform.position = rightHandTransform.position;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().useGravity = false;
				
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
				BallInformationHolder.ballInfo.GetComponent<Rigidbody> ().isKinematic = true;
				BallInformationHolder.ballInfo.resetRigidBall ();
				
				CommentryAudio.ca.NiceFielding2Words();
				
				
				yield return null;
				break;
			}
			
			yield return null;
		}
		
		float waitTime = 0.96f;
		float timeCounter = 0;
		float deceletator = 0.5f;
		float rotationCompleter = 3;
		
		while(true)
		{
			timeCounter += Time.deltaTime;
			
			if(WicketKeeperManager.wkm != null)
			{
				// The turn toward the keeper reaches full weight a third of the way through the
				// 0.96-second window; this turn is skipped when no keeper manager exists.
				transform.rotation = Quaternion.Slerp( transform.rotation , Quaternion.LookRotation(WicketKeeperManager.wkm.keperPosition.position-transform.position),Mathf.Clamp01( timeCounter*rotationCompleter/waitTime) );
			}
			
			// This carry-on uses the stored fielderRunningSpeed and eases from full speed to half:
			// at 0.48 seconds the factor is 0.75.
			transform.position += transform.forward * fielderRunningSpeed * Time.deltaTime * (1 - deceletator*timeCounter/waitTime) ;
			
			if(timeCounter > waitTime)
			{   break;}
			
			
			yield return null;
		}
		
		ballT.parent = null;
		ballT.position = rightHandTransform.position;
		
		ballR.isKinematic = true;
		BallInformationHolder.ballInfo.iTweenLobFromTo(ballT.position,StdPositions.s.keeperPositionForStumping.position+Vector3.up*1);
		BallInformationHolder.ballInfo.ballchar.fieldedBy = this;
		BallInformationHolder.ballInfo.ballchar.fieldedAt = transform.position;
		Match.mmd.currentInnings.changeState_BallHittedTravelling_ballReturningBack();
		
		
		waitTime = 0.48f;
		timeCounter = 0;
		
		while(true)
		{	
			
			timeCounter += Time.deltaTime;
			
			// After the throw the factor runs from 0.5 down to 0 over 0.48 seconds, so the fielder
			// slows to a stop.
			transform.position += transform.forward * fielderRunningSpeed * Time.deltaTime * (1 - deceletator - deceletator*timeCounter/waitTime) ;
			
			
			
			if(timeCounter > waitTime)
			{   break;}
			
			
			yield return null;
		}
		
		GaRef.o.ga.LogEvent("Fielding","Running Pick",transform.position.magnitude < 30 ? "Inner Circle" : "Outer Circle",1);
		isRunningPick = false;
	}
	
	
	#endregion
	
	#region MoveBall
	
	public void moveBallTo(Vector3 position)
	{}
	
	#endregion


	#region Old SlideAndDive And Grab
	/// <summary>
	/// Moves the ball toward the throw hand at fielder speed each frame, snapping onto the hand
	/// when the step would pass it: 0.1 away with a 0.16 step snaps.
	/// </summary>
	public void catchBallUpdate()
	{
		moveBallTo(getThrowHand.position);
		
		
		
		Vector3 dis =getThrowHand.position - BallInformationHolder.ballInfo.transform.position;
		
		Vector3 dir =dis.normalized;
		
		Vector3 distanceToCoverByt = dir * FieldManager.fm.fielderRunningSpeed * Time.deltaTime;
		
		
		if(distanceToCoverByt.magnitude > dis.magnitude)
		{
			BallInformationHolder.ballInfo.GetComponent<Rigidbody>().MovePosition(getThrowHand.position);
		}
		else
		{
			BallInformationHolder.ballInfo.GetComponent<Rigidbody>().MovePosition(distanceToCoverByt+ BallInformationHolder.ballInfo.transform.position);
			
		}
		
	}
	
	/// <summary>
	/// Per-frame pick-and-throw sequence driven by timeAccumulator: start the pick, bring the ball
	/// to the hand, settle it and turn to the keeper, then hold and throw.
	/// </summary>
	public void UpdatePickBallAndThrowIfSucceded(Vector3 ballPosXZ, Vector3 ballDirXZ)
	{
		if(pickBallAndThrowIfSuccededStart)
		{
			animator.SetInteger("Fld_PickType", picktype.Fld_PickType);
			animator.SetTrigger("Fld_pickBall");
			pickAnimationDuration = picktype.pickAnimDuration;
			pickBallAndThrowIfSuccededStart = false;
			BallInformationHolder.ballInfo.GetComponent<Rigidbody>().useGravity = false;
			ballPositionOnPickStart = BallInformationHolder.ballInfo.transform.position;
			timeAccumulator = 0;
			// Above a speed of 4 the ball takes distance over speed to reach the hand; slower
			// balls get a fixed 0.5 seconds.
			if(BallInformationHolder.ballInfo.speedCalculatedByUpdate.magnitude > 4)
			{
				timeToTake = (getThrowHand.position - ballPositionOnPickStart).magnitude / BallInformationHolder.ballInfo.speedCalculatedByUpdate.magnitude;
			}
			else
			{
				timeToTake = 0.5f;
			}
			// Picks farther than 15 units from the batting wicket use throw type 1 with the right
			// hand, closer ones type 2 with the left.
			if((ballPositionOnPickStart - StdPositions.s.battingWicket.position).magnitude > 15)
			{
				animator.SetInteger("Fld_ThrowType" , 1);
				
				isThrowRightHanded = true;
			}
			else
			{
				animator.SetInteger("Fld_ThrowType" , 2);
				isThrowRightHanded = false;
			}
			
		}
		else if(timeAccumulator < pickAnimationDuration)
		{
			timeAccumulator += UnityEngine.Time.deltaTime;
			// A dive moves the body toward the ball's ground position and steps the ball toward
			// the hand, stopping the turn within 0.2 of the ball.
			if(picktype == PickType.divePick)
			{
				Vector3 dirToMoveToWards = ballPosXZ - MyMath.setY(getThrowHand.position, 0);
				
				dirToMoveToWards = dirToMoveToWards.normalized;
				transform.position += dirToMoveToWards * Time.deltaTime * FieldManager.fm.fielderRunningSpeed;
				
				if(Vector3.Distance(transform.position , ballPosXZ) > 0.2f)
				{
					transform.rotation = Quaternion.Slerp(transform.rotation , Quaternion.LookRotation(dirToMoveToWards),Time.deltaTime*5);
				}
				
				Vector3 distanceToCoverBall = getThrowHand.position - BallInformationHolder.ballInfo.transform.position;
				
				Vector3 dirBall = distanceToCoverBall.normalized;
				
				Vector3 distanceToCoverByt = dirBall * FieldManager.fm.fielderRunningSpeed * Time.deltaTime;
				
				
				if(distanceToCoverByt.magnitude > distanceToCoverBall.magnitude)
				{
					BallInformationHolder.ballInfo.GetComponent<Rigidbody>().velocity = Vector3.zero;
					BallInformationHolder.ballInfo.GetComponent<Rigidbody>().MovePosition(getThrowHand.position);
				}
				else
				{
					BallInformationHolder.ballInfo.GetComponent<Rigidbody>().velocity = Vector3.zero;
					BallInformationHolder.ballInfo.GetComponent<Rigidbody>().MovePosition(distanceToCoverByt + BallInformationHolder.ballInfo.transform.position);
					
				}

			}
			else
			{
				// The lerp runs three times as fast as timeToTake, so with timeToTake 0.6 the ball
				// reaches the hand at 0.2 seconds and stays there.
				BallInformationHolder.ballInfo.GetComponent<Rigidbody>().MovePosition(Vector3.Lerp(ballPositionOnPickStart , (MyMath.setY(getThrowHand.position, 0.1F)) , timeAccumulator*3 / timeToTake));
			}
		}
		else if(timeAccumulator >= pickAnimationDuration && timeAccumulator < pickAnimationDuration + 0.9f )
		{
			
			BallInformationHolder.ballInfo.transform.parent = getThrowHand;
			BallInformationHolder.ballInfo.transform.position = getThrowHand.position;
			BallInformationHolder.ballInfo.GetComponent<Rigidbody>().velocity = Vector3.zero;
			BallInformationHolder.ballInfo.GetComponent<Rigidbody>().useGravity = false;
			BallInformationHolder.ballInfo.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			BallInformationHolder.ballInfo.GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine(lookAtTargetRoutine(WicketKeeperManager.wkm.keperPosition.position));
			animator.SetTrigger("Fld_standAfterPick");
			pickBallAndThrowIfSuccededStart = false;
			// Jumping the clock past duration plus 0.9 makes this settling step run on a single
			// frame.
			timeAccumulator = pickAnimationDuration+1;
			
		}
		else if(timeAccumulator > pickAnimationDuration + 0.9f)
		{
			timeAccumulator += UnityEngine.Time.deltaTime;
			
			if(timeAccumulator < timeRequiredToThrow+2)
				BallInformationHolder.ballInfo.transform.position = getThrowHand.position;
			// Counting from the jump to duration plus 1, the release comes timeRequiredToThrow
			// seconds later unless hasCompletedThrowEvent ends the hold first.
			if(timeAccumulator > timeRequiredToThrow + pickAnimationDuration + 1  || hasCompletedThrowEvent)
			{
				MyDebug.log("hasCompletedThrowEvent>>"+hasCompletedThrowEvent);
				hasCompletedThrowEvent = false;
				
				BallInformationHolder.ballInfo.transform.parent = null;
				BallInformationHolder.ballInfo.transform.position = getThrowHand.position;
				
				BallInformationHolder.ballInfo.GetComponent<Rigidbody>().isKinematic = true;
				
				BallInformationHolder.ballInfo.iTweenLobFromTo(BallInformationHolder.ballInfo.transform.position , StdPositions.s.keeperPositionForStumping.position+Vector3.up*1);
				// Setting the start flag again means the next call begins a new pick.
				pickBallAndThrowIfSuccededStart = true;

				BallInformationHolder.ballInfo.ballchar.fieldedBy = this;
				BallInformationHolder.ballInfo.ballchar.fieldedAt = transform.position;
				Match.mmd.currentInnings.changeState_BallHittedTravelling_ballReturningBack();
			}
		}
	}
	
	#endregion

	#region Fielder Calques

	/// <summary>
	/// Works out from the root position whether the fielder can reach a moving ball; the course is
	/// aimed with 1.5 below fielder speed.
	/// </summary>
	public void fielderCalculateIfCanField(Vector3 ballV, Vector3 ballPosXZ)
	{

		Debug.Log("Intercept:  "+info.name,this);
		interceptionCourse = CalculateInterceptCourse(ballPosXZ,ballV,transform.position, FieldManager.fm.fielderRunningSpeed - 1.5f );
		
		// A magnitude near 15000 is the no-course value from CalculateInterceptCourse, which gets
		// a fixed time of 6.
		if(Mathf.Abs(interceptionCourse.magnitude - 15000) < 10)
		{
			timeToInterceptPoint = 6;
		}
		else
		{
			timeToInterceptPoint = FindClosestPointOfApproach(ballPosXZ , ballV, transform.position ,interceptionCourse.normalized * (FieldManager.fm.fielderRunningSpeed - 1));
		}
	}
	
	public void fielderUpdate2()
	{
		
		// The course is normalized, so the 15000-long fallback moves at the same speed, and a zero
		// course does not move the fielder.
		transform.position = transform.position + interceptionCourse.normalized*Time.deltaTime*FieldManager.fm.fielderRunningSpeed;
		Debug.DrawLine(transform.position , transform.position + interceptionCourse , Color.red);
	}
	
	/// <summary>
	/// Returns the time at which two bodies moving at constant velocity are closest, found by
	/// minimising the relative distance; a negative time means that moment has already passed.
	/// </summary>
	public static float   FindClosestPointOfApproach(Vector3 aPos1, Vector3 aSpeed1, Vector3 aPos2, Vector3 aSpeed2)
	{
		var distancePos = aPos1 - aPos2;
		
		var speedDir = aSpeed1 - aSpeed2;
		var speedDirSqr = speedDir.sqrMagnitude;
		// there is no solution if there is no speed difference. (neither no speed or the same speed)
		// also 0 is returned here if the speed difference is extremely small.
		if (speedDirSqr >= -0.0001f && speedDirSqr <=  0.0002f)
			return 0;
		// Ball at (10, 0, 0) moving at (-5, 0, 0) toward a still fielder at the origin: the dot
		// product is -50 and the squared speed 25, so the result is 2 seconds.
		var returnVal = (-Vector3.Dot(distancePos, speedDir)) / speedDirSqr ;
		
		// to get closest position
		return returnVal;
	}
	/// <summary>
	/// Solves for the velocity of length aInterceptorSpeed that meets a target moving at constant
	/// velocity; it is written as s times the offset plus the target velocity, where s is one over
	/// the time to meet.
	/// </summary>
	public static Vector3 CalculateInterceptCourse( Vector3 aTargetPos, Vector3 aTargetSpeed, Vector3 aInterceptorPos, float aInterceptorSpeed )
	{
		Vector3 targetDir = aTargetPos - aInterceptorPos;
		
		float iSpd2 = aInterceptorSpeed * aInterceptorSpeed;
		float tSpd2 = aTargetSpeed.sqrMagnitude;
		float fDot1 = Vector3.Dot(targetDir, aTargetSpeed);
		float targetDist2 = targetDir.sqrMagnitude;
		// Discriminant of the quadratic in s; when the interceptor already sits on the target the
		// offset is zero, d is zero and the fallback below is returned.
		float d = (fDot1 * fDot1) - targetDist2 * (tSpd2 - iSpd2);
		if (d < 0.1f)  // negative == no possible course because the interceptor isn't fast enough
		{
			Debug.Log("Intercept: 0 , ");
			
			// The fallback leans mostly along the ball's travel with a little toward it, scaled to
			// 15000 so callers can tell it from a real course.
			return ( (aTargetSpeed.normalized*10) + (aTargetPos - aInterceptorPos).normalized ).normalized * 15000;
		}
		float sqrt = Mathf.Sqrt(d);
		float S1 = (-fDot1 - sqrt) / targetDist2;
		float S2 = (-fDot1 + sqrt) / targetDist2;
		// Larger s means an earlier meeting: if both roots are near zero or negative there is no
		// course, if one is positive it is used, and otherwise the larger is chosen.
		if (S1 < 0.0001f)
		{
			if (S2 < 0.0001f)
			{	Debug.Log("Intercept: 1 , ");
				return Vector3.zero;
			}
			else
			{   Debug.Log("Intercept: 2 , ");
				// Still target at (10, 0, 0) and speed 5: d is 2500, the roots are -0.5 and 0.5,
				// so this returns (5, 0, 0), meeting in 2 seconds.
				return (S2) * targetDir + aTargetSpeed;
			}
		}
		else if(S2 < 0.0001f)
		{
			Debug.Log("Intercept: 3 , ");
			return  (S1) * targetDir + aTargetSpeed;
		}
		else if (S1 < S2)
		{Debug.Log("Intercept: 4 , ");
			return  (S2) * targetDir + aTargetSpeed;
		}
		Debug.Log("Intercept: 5 , ");
		return  (S1) * targetDir + aTargetSpeed;
	}
	
	
	
	
	/// <summary>
	/// Rearms UpdatePickBallAndThrowIfSucceded so its next call starts a new pick from zero.
	/// </summary>
	public void resetFielder()
	{
		
		timeAccumulator = 0;
		pickBallAndThrowIfSuccededStart = true;
	}

	/// <summary>
	/// Returns the animator to a neutral state: shot, role and fielding booleans off, blend floats
	/// at zero, two triggers cleared and the model back at its default local pose, while
	/// ReAssignPlayerRoleTrigger is fired.
	/// </summary>
	public void resetPlayerMachine(){

		animator.SetBool("hitDrive" , false);
		animator.SetBool("hitHook" , false);
		animator.SetBool("hitPull" , false);
		animator.SetBool("hitLateCut" , false);
		animator.SetBool("hitLegGlance" , false);
		animator.SetBool("hitSweep" , false);
		animator.SetBool("hitSquareCut" , false);
		animator.SetBool("hitHelicopter" , false);
		animator.SetBool("hitUpperCut" , false);
		animator.SetBool("hitReverse" , false);
		animator.SetBool("hitScoop" , false);
		animator.SetBool("hitOnDriveOn" , false);
		animator.SetBool("hitCoverDriveOff" , false);
		animator.SetBool("hitStraightDefensive" , false);
		animator.SetBool("hitStraightDriveOn" , false);
		animator.SetBool("IsBatsmanBool" , false);
		animator.SetBool("IsBowlingBool" , false);
		animator.SetBool("IsFielderBool" , false);
		animator.SetBool("IsRunning" , false);
		animator.SetTrigger("ReAssignPlayerRoleTrigger");
		animator.SetBool("BL_beginBowling" , false);
		animator.SetBool("IsRunnerBool" , false);
		animator.SetBool("Fld_pickBall" , false);
		animator.SetBool("Fld_standAfterPick" , false);
		animator.SetBool("WK_ready" , false);
		animator.SetBool("WK_idle" , false);
		animator.SetBool("WK_CatchTrigger" , false);
		animator.SetBool("BT_IsStaffingTrigger" , false);
		animator.SetBool("Play_FreeAnimations" , false);
		animator.SetBool("WK_Strafing" , false);
		

		animator.SetFloat("xPosition" , 0);
		animator.SetFloat("yPosition" , 0);
		animator.SetFloat("speed" , 0);
		animator.SetFloat("Staffing" , 0);
		animator.SetFloat("WK_staffingPos" , 0);
		animator.SetFloat("BT_StaffingFloat" , 0);

		animator.ResetTrigger("BL_TurnTrigger");
		animator.ResetTrigger("WK_StumpTrigger");
		animator.transform.localPosition = new Vector3(0,0,0.039F);
		animator.transform.localRotation = Quaternion.identity;

	}

	/// <summary>
	/// Same model pose reset that the role setter and resetPlayerMachine apply, without touching
	/// animator parameters.
	/// </summary>
	public void resetModelTransformOnly(){
		animator.transform.localPosition = new Vector3(0,0,0.039F);
		animator.transform.localRotation = Quaternion.identity;
	}
	#endregion
	#region WicketkeeperTransition
	
	public void wkEnterIdle()
	{
		MyDebug.log("enterIdle",this);
	}
	
	public void wkEnterReady()
	{
		MyDebug.log("enterReady",this);
	}
	
	/// <summary>
	/// Moves the keeper sideways along world x toward the offset at up to 5 units per second and
	/// drives the strafing blend with four times the offset.
	/// </summary>
	public void wkEnterStrafefTo(float to)
	{
		
		MyDebug.log("staffTo",this);
		
		
		animator.SetBool("WK_Strafing", true);
		animator.SetFloat("WK_staffingPos", to * 4);
		
		Vector3 future = Vector3.right*(to > 0 ? 1 : -1) * 5 * Time.deltaTime;
		
		// The step is capped at the remaining offset: to 0.05 with a 0.1 step moves only 0.05, and
		// an offset of 0 moves nothing.
		if(future.magnitude > Mathf.Abs(to))
		{
			future = future.normalized * Mathf.Abs(to);
		}
		
		transform.position += future;
	}

	#endregion

	#endregion

	#endregion


	#region Extra Functions

	/// <summary>
	/// Time for a body launched upward at u under acceleration g to go from height y0 to y1, from
	/// y1 = y0 + u t + g t squared over 2.
	/// </summary>
	public float projectileWillReachTargetYIn ( float u , float g , float y0, float y1)
	{
		float discriminant = u * u  - 2*g*(y0-y1);
		
		
		// A negative discriminant means the height is never reached, and 0 is returned, which
		// catchBall treats as due at once.
		if(discriminant < 0)
		{
			return 0;
		}
		else 
		{
			discriminant = Mathf.Sqrt(discriminant);
			float sol1 = (-u + discriminant) / g;
			float sol2 = (-u - discriminant) / g;
			Debug.Log("Reach in : :"+(sol1 > 0 ?sol1:sol2));
			// With g negative the first root is the earlier crossing; from rest at 2.582 falling
			// to 0.62 the roots are about -0.63 and 0.63, so about 0.63 seconds is returned.
			return sol1 > 0 ?sol1:sol2;
		}
		
	}

	/// <summary>
	/// Callback type for goToPosition; lookAtTarget calls it and ignores the float it returns.
	/// </summary>
	public delegate float PointerToFunction();
	#endregion

}
