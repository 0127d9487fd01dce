/*
 * Shows the current bowler's name, age, wickets and career figures on a stats panel while a
 * cut-scene camera frames the bowler and drifts slowly. StartCutScene attaches the ball to the
 * bowler's animation ball transform, fills the panel, moves cameraStyle on to the next shot and
 * places the camera. UpdateCutScene moves the camera each frame. After about two seconds, or on a
 * mouse release, it calls bowlerStatGone, which hides the panel, clears the bowler's TV animation
 * and flags the scene as ended. EndCutScene restores the field radar and releases the camera.
 */
using UnityEngine;
using UnityEngine.UI;
public class CurrentBolwerStatsCutScene : CutScene
{

	public static CurrentBolwerStatsCutScene instance;
	public GameObject cam;
	Player bowler;
	Team team;
	/// <summary>
	/// True from StartCutScene until the timer passes two seconds; it gates both the timer and the
	/// one-time teardown in UpdateCutScene.
	/// </summary>
	bool bowlerStatsScreen;
	float bowlerStatsScreenCounter;
	public int cameraStyle;
	public Text playerName, type, age, wickets, avg, fiveWickets;
	public Image countryImage;
	public Animator bowlerStatAnimator;
	
	void Awake ()
	{
		instance = this;
	}
	
	void Start ()
	{
		cutSceneEnded = false;
		canFinishCutScene = false;
	}

	public override void StartCutScene ()
	{
		FieldView.instance.hideFieldRadar ();
		BallInformationHolder.ballInfo.resetRigidBall ();
		// The ball is parented to the bowler's animation ball transform and snapped to its
		// position so it follows the bowler's animation; UpdateCutScene unparents it when the
		// stats close.
		BallInformationHolder.ballInfo.transform.parent = Match.mmd.currentInnings.bowlingTeam.currentBowler.animationBallTransform;
		BallInformationHolder.ballInfo.transform.position = Match.mmd.currentInnings.bowlingTeam.currentBowler.animationBallTransform.position;
		team = Match.mmd.currentInnings.bowlingTeam;
		bowler = team.currentBowler;
		cutSceneEnded = false;
		bowlerStatsScreen = true;
		MyDebug.log ("StartCurrentBolwerStatsCutScene", this);
		LoadBowlerStats ();
		// Successive showings cycle the shot through 0, 1, 2, 3, 0; for example, a value of 3
		// becomes 4 and wraps to 0.
		cameraStyle++;
		if (cameraStyle > 3)
			cameraStyle = 0;
		CamManager.cm.activateCutSceneCam (cam);
		switchCam (cameraStyle);
		bowler.animator.SetInteger ("TvAnimation", BiasedRandom ());
		// Steps the animator by 0.1 seconds at once, so the new TvAnimation value takes effect
		// without waiting for the next frame.
		bowler.animator.Update (0.1f);
	}

	/// <summary>
	/// Integer Random.Range excludes the upper bound, so r is 1, 2 or 3; a 2 is replaced by 4,
	/// giving 1, 3 or 4 with equal odds.
	/// </summary>
	public int BiasedRandom ()
	{
		int r = Random.Range (1, 4);
		if (r == 2)
			return 4;
		return r;
		
	}

	public override void UpdateCutScene ()
	{
		updateCam (cameraStyle);
		
		if (bowlerStatsScreen) {
			bowlerStatsScreenCounter += Time.deltaTime;
			if (Input.GetMouseButtonUp (0)) {
				// Setting the counter to 3 puts it past the two-second limit, so the stats close
				// on this same frame.
				bowlerStatsScreenCounter = 3;
			}
		}
		
		// Runs once per showing; clearing bowlerStatsScreen and resetting the counter lets the
		// next StartCutScene time from zero.
		if (bowlerStatsScreenCounter > 2 && bowlerStatsScreen) {
			cutSceneEnded = true;
			BallInformationHolder.ballInfo.transform.parent = null;
			bowlerStatGone ();
			bowlerStatsScreen = false;
			bowlerStatsScreenCounter = 0;
		}
	}
	
	public override void EndCutScene ()
	{
		FieldView.instance.showFieldRadar ();
		CamManager.cm.deactivateCutSceneCam (cam);
		MyDebug.log ("EndCurrentBolwerStatsCutScene", this);
		hasShownCutScene = true;
	}

	public void LoadBowlerStats ()
	{
		// The sliding panel is brought in only for a bowler with no deliveries yet; bowlerStatGone
		// uses the same test, so the hide trigger matches the show trigger.
		if (bowler.deliveriesBowled.Count == 0) {
			bowlerStatAnimator.gameObject.SetActive (true);
			bowlerStatAnimator.SetTrigger ("ComeFromRight");
		}
		type.text = "Right Arm Bowler";
		countryImage.sprite = team.flag;
		playerName.text = bowler.info.name;
		age.text = bowler.info.age.ToString ();
		wickets.text = bowler.wicketsTaken.ToString ();
		avg.text = bowler.info.careerStats.bowlingAverage.ToString ();
		fiveWickets.text = bowler.info.careerStats.fiveWicketHall.ToString ();
	}

    public void bowlerStatGone()
	{
		cutSceneEnded = true;
		if (bowler.deliveriesBowled.Count == 0)
        	bowlerStatAnimator.SetTrigger ("HideToRight");
		bowler.animator.SetInteger ("TvAnimation", 0);
		bowler.animator.SetTrigger ("SkipTransition");
		bowler.animator.Update (0.1f);
	}

	public void switchCam (int cameraStyle)
	{
		switch (cameraStyle) {
			case 0:
					cam.GetComponent<Camera> ().fieldOfView = 4.8f;
					// The x offset takes the sign of the bowler's x, keeping the camera on the
					// bowler's side; for example, a bowler at x = -3 puts the camera at x =
					// -12.432.
					cam.transform.position = (bowler.transform.position + new Vector3 (bowler.transform.position.x > 0 ? 9.432f : -9.432f, 1.3f, 13.41f));
					cam.transform.LookAt (bowler.transform.position + Vector3.up * 1.4f);
					break;
			case 1:
					cam.GetComponent<Camera> ().fieldOfView = 4.8f;
					cam.transform.position = (bowler.transform.position + new Vector3 (bowler.transform.position.x > 0 ? 1.432f : -1.432f, 2.34f, 23.41f));
					cam.transform.LookAt (bowler.transform.position + Vector3.up * 1.2f);
					break;
			case 2:
					cam.GetComponent<Camera> ().fieldOfView = 5;
					cam.transform.position = (bowler.transform.position + new Vector3 (bowler.transform.position.x > 0 ? 18.837f : -18.837f, 2.2f, 6.923f));
					cam.transform.LookAt (bowler.transform.position + Vector3.up * 1.333f);
					break;
			case 3:
					cam.GetComponent<Camera> ().fieldOfView = 10;
					cam.transform.position = (bowler.transform.position + new Vector3 (bowler.transform.position.x > 0 ? 1.181f : -1.181f, 2, -13.5f));
					cam.transform.LookAt (bowler.transform.position + Vector3.up * 1.28f);
					break;
		}
	}

	public void updateCam (int cameraStyle)
	{
		switch (cameraStyle) {
			case 0:
					// Styles 0, 1 and 3 drift along x at 1/7 or 1/8 unit per second, and style 2
					// drifts along z; the sign follows the bowler's side, and each style re-aims
					// at the bowler every frame.
					cam.transform.position += Vector3.right * (bowler.transform.position.x > 0 ? Time.deltaTime / 7f : -Time.deltaTime / 7);
					cam.transform.LookAt (bowler.transform.position + Vector3.up * 1.4f);
					break;
			case 1:
					cam.transform.position += Vector3.right * (bowler.transform.position.x > 0 ? Time.deltaTime / 8f : -Time.deltaTime / 8f);
					cam.transform.LookAt (bowler.transform.position + Vector3.up * 1.2f);
					break;
			case 2:
					cam.transform.position += Vector3.forward * (bowler.transform.position.x > 0 ? Time.deltaTime / 8f : -Time.deltaTime / 8f);
					cam.transform.LookAt (bowler.transform.position + Vector3.up * 1.333f);
					break;
			case 3:
					cam.transform.position += Vector3.right * (bowler.transform.position.x > 0 ? Time.deltaTime / 7f : -Time.deltaTime / 7);
					cam.transform.LookAt (bowler.transform.position + Vector3.up * 1.28f);
					break;
		}
	}

}
