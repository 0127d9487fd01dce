/*
 * Stages the team walk-in: ten match players stand on paired start and end markers and walk toward
 * their end markers each frame, while the cut-scene camera moves along a preset path.
 * StartCutScene calls createPlayers before it places the camera, and UpdateCutScene then advances
 * a shared counter that times both the walk and the camera interpolation. The scene ends after
 * five seconds or a tap, and EndCutScene parks every player away from the walk area.
 */
using UnityEngine;

public class TeamWalkinCutScene : CutScene
{
	/// <summary>
	/// Set in Awake so other code can reach this component; a later Awake of another instance
	/// replaces it.
	/// </summary>
	public static TeamWalkinCutScene instance;
	public GameObject cam;
	public GameObject teamWalkinScene;
	/// <summary>
	/// Parallel arrays: slot i walks from startPos[i] along the direction toward endPos[i] at
	/// speed[i] units per second, so startPos and endPos need at least ten entries.
	/// </summary>
	public Player[] cutscenePlayers;
	public float[] speed;
	public GameObject[] startPos;
	public GameObject[] endPos;
	public int cameraStyle;
	/// <summary>
	/// Seconds since StartCutScene; updateCam reads it as counter / 5, and UpdateCutScene uses it
	/// to decide when the scene is over.
	/// </summary>
	float counter;
	void Awake ()
	{
		instance = this;
	}
	void Start ()
	{ 
		teamWalkinScene.SetActive (false);
		cutSceneEnded = false;
		canFinishCutScene = false;
	}
	public void createPlayers ()
	{
Debug.Log ("creating Players: TeamWalkinCutscene");
		// Replaces any inspector values on every call; over the full five seconds, slot 5 at 4.5
		// covers 22.5 units while slot 0 covers 4.5.
		speed = new float[10] { 0.9f, 0.9f, 1.0f, 1.0f, 1.0f, 4.5f, 1.2f, 2.0f, 2.5f, 5.0f };
		cutscenePlayers = new Player[10];
		// Slots 0-2 hold the batsman, runner and bowler, and slots 3-9 hold the players of the
		// first seven field positions of the current arrangement.
		cutscenePlayers [0] = Match.mmd.currentInnings.battingTeam.currentBatsman;
		cutscenePlayers [1] = Match.mmd.currentInnings.battingTeam.runner;
		cutscenePlayers [2] = Match.mmd.currentInnings.bowlingTeam.currentBowler;

		cutscenePlayers [3] = FieldManager.fm.currentArrangement.fieldPositions [0].player;
		cutscenePlayers [4] = FieldManager.fm.currentArrangement.fieldPositions [1].player;
		cutscenePlayers [5] = FieldManager.fm.currentArrangement.fieldPositions [2].player;
		cutscenePlayers [6] = FieldManager.fm.currentArrangement.fieldPositions [3].player;
		cutscenePlayers [7] = FieldManager.fm.currentArrangement.fieldPositions [4].player;
		cutscenePlayers [8] = FieldManager.fm.currentArrangement.fieldPositions [5].player;
		cutscenePlayers [9] = FieldManager.fm.currentArrangement.fieldPositions [6].player;

		// Each slot gets its WalkNumber integer before the shared Play_FreeAnimations trigger
		// fires below.
		cutscenePlayers [0].animator.SetInteger ("WalkNumber", 0);
		cutscenePlayers [1].animator.SetInteger ("WalkNumber", 1);
		cutscenePlayers [2].animator.SetInteger ("WalkNumber", 7);
		cutscenePlayers [3].animator.SetInteger ("WalkNumber", 7);
		cutscenePlayers [4].animator.SetInteger ("WalkNumber", 7);
		cutscenePlayers [5].animator.SetInteger ("WalkNumber", 2);
		cutscenePlayers [6].animator.SetInteger ("WalkNumber", 7);
		cutscenePlayers [7].animator.SetInteger ("WalkNumber", 7);
		cutscenePlayers [8].animator.SetInteger ("WalkNumber", 7);
		cutscenePlayers [9].animator.SetInteger ("WalkNumber", 2);

		for (int j = 0; j < cutscenePlayers.Length; j++) {
			cutscenePlayers [j].animator.SetTrigger ("Play_FreeAnimations");

		}
		// Each player starts on its marker facing along its path; UpdateCutScene reuses the same
		// normalized direction, so the walk stays straight.
		for (int i = 0; i < cutscenePlayers.Length; i++) {
			cutscenePlayers [i].transform.position = startPos [i].transform.position;
			cutscenePlayers [i].transform.rotation = Quaternion.LookRotation ((endPos [i].transform.position - startPos [i].transform.position).normalized, Vector3.up);
			cutscenePlayers [i].playerRenderer.refreshModel ();
		}
Debug.Log ("creating Players: TeamWalkinCutscene ended");
	}
	void playPalInCamera ()
	{

	}
	void endTween ()
	{
		this.gameObject.SetActive (false);
		MyDebug.log("endTween");
	}
	//---------------------------------
	public override void StartCutScene ()
	{
		CommentryAudio.ca.TeamWalkin ();
		cutSceneEnded = false;
		// Players are created before the camera is placed because updateCam style 0 reads the
		// positions of slots 0 and 1.
		createPlayers ();
		this.gameObject.SetActive (true);
		teamWalkinScene.SetActive (true);
		MyDebug.log ("StartStadiumCutScene", this);
		MyDebug.log ("playPalInCamera");
		MyDebug.log ("StartWalkinCutScene", this);
		CamManager.cm.activateCutSceneCam (cam);
		switchCam (cameraStyle);
		// Resetting here makes the first updateCam call start its lerps at t = 0.
		counter = 0;
		Debug.Log ("here");
		NeocortexData.Neocortex.onCustomEventG ("OnCustomTeamWalkin", NeocortexData.Neocortex.AdPlacement.Bottom_Banner);
Debug.Log ("hereEnded");

	}

	public override void UpdateCutScene ()
	{
		Debug.Log ("UpdateCutScene . teamwalkin");
		counter += Time.deltaTime;

		//TWEEN the players moving towards their destinations..
		for (int i = 0; i < cutscenePlayers.Length; i++) {
			// Moves along the fixed start-to-end direction rather than toward endPos, so nothing
			// here stops a player at his marker.
			cutscenePlayers [i].transform.position += ((endPos [i].transform.position - startPos [i].transform.position).normalized) * (Time.deltaTime) * speed [i];
		}
		updateCam (cameraStyle);
		// Taps count only after 0.3 s; setting counter to 6 passes the 5 s limit below, and any
		// later updateCam call sees t above 1, which Lerp clamps to the end point.
		if (Input.GetMouseButtonUp (0) && counter >= 0.3f) {
            MyDebug.log("Pressed");
			counter = 6;
		}
		// With no tap, this is reached after five seconds of frames.
		if (counter > 5) {
			cutSceneEnded = true;

		}
		Debug.Log ("UpdateCutScene . teamwalkin bottom");

	}
	public override void EndCutScene ()
	{
		CamManager.cm.deactivateCutSceneCam (cam);
		teamWalkinScene.SetActive (false);
		MyDebug.log ("EndSWalkinCutScene", this);
		hasShownCutScene = true;
		for (int i = 0; i < cutscenePlayers.Length; i++) {
			// Players are parked at (100, 0, 100), away from the walk paths, because they are the
			// same Player objects taken from the teams and the field arrangement.
			cutscenePlayers [i].transform.position = new Vector3 (100, 0, 100);

		}
	}
	/// <summary>
	/// Sets the starting field of view, position and rotation for the chosen style; these poses
	/// match the points updateCam interpolates from, and values outside 0-2 leave the camera
	/// unchanged.
	/// </summary>
	public void switchCam (int cameraStyle)
	{
		switch (cameraStyle) {
		case 0:
			{
				cam.GetComponent<Camera> ().fieldOfView = 17.34f;
				cam.transform.position = new Vector3 (-45.36f, 1, -40f);
				cam.transform.rotation = Quaternion.Euler (0, 263.652f, 0);
				break;
			}
		case 1:
			{
				cam.GetComponent<Camera> ().fieldOfView = 49;
				cam.transform.position = new Vector3 (-55.7f, 1, -42.2f);
				cam.transform.rotation = Quaternion.Euler (0, 45.55f, 0);
				break;
			}
		case 2:
			{
				cam.GetComponent<Camera> ().fieldOfView = 34.5f;
				cam.transform.position = new Vector3 (-49.89f, .7f, -36.02f);
				cam.transform.rotation = Quaternion.Euler (352.6654f, 222.6115f, 0);
				break;
			}
		}
	}

	/// <summary>
	/// Position lerps from the switchCam start point to an end point with t = counter / 5; for
	/// example, at counter 2.5 style 0 sits halfway, at about (-44.47, 1, -34.76).
	/// </summary>
	public void updateCam (int cameraStyle)
	{
		switch (cameraStyle) {
		case 0:
			{

				cam.transform.position = Vector3.Lerp (new Vector3 (-45.36f, 1, -40f), new Vector3 (-43.57f, 1, -29.52f), counter / 5);
				// Turns by a fraction deltaTime * 2 per frame toward the midpoint of batsman and
				// runner, held at camera height, so the camera pans level without tilting.
				cam.transform.rotation = Quaternion.Slerp (cam.transform.rotation, Quaternion.LookRotation (MyMath.setY ((cutscenePlayers [0].transform.position + cutscenePlayers [1].transform.position) / 2, cam.transform.position.y) - cam.transform.position), Time.deltaTime * 2);
				break;
			}
		case 1:
			{
				cam.transform.position = Vector3.Lerp (new Vector3 (-55.7f, 1, -42.2f), new Vector3 (-57.28f, 1, -43.74f), counter / 5);

				cam.transform.rotation = Quaternion.Slerp (Quaternion.Euler (0, 45.55f, 0), Quaternion.Euler (0, 45.55f, 0), counter / 5);
				break;
			}
		case 2:
			{
				cam.transform.position = Vector3.Lerp (new Vector3 (-49.89f, .7f, -36.02f), new Vector3 (-44.73f, .7f, -30.44f), counter / 5);
				cam.transform.rotation = Quaternion.Slerp (Quaternion.Euler (352.6654f, 222.6115f, 0), Quaternion.Euler (352.6654f, 222.6115f, 0), counter / 5);
				break;
			}

		}
	}
}
