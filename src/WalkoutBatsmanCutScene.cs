/*
 * Shows the batsman who was just out walking from startPos[0] toward endPos[0], with a panel of
 * his name, runs and balls faced, and a camera following at a fixed offset. StartCutScene
 * activates the camera, places the player and fills the panel, then positions the camera from the
 * player's new position. UpdateCutScene moves him each frame and ends after 2.5 seconds or a held
 * press; EndCutScene hides the panel and releases the camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class WalkoutBatsmanCutScene : CutScene
{
	public static WalkoutBatsmanCutScene instance;
	/// <summary>
	/// Initial value only; createPlayers overwrites it with 1.8.
	/// </summary>
	public float[] speed = new float[1] { 1.3f };
	public Player PlayerOut;
	public GameObject cam;
	public GameObject[] startPos;
	public GameObject[] endPos;
	public GameObject outbatsmanStat;
	public Text batsmanName;
	public Text batsmanRuns;
	public Text batsmanBalls;

	public float screenTimeCounter;
	public int camStyle;

	void Awake ()
	{
		instance = this;
	}
	void Start ()
	{
		// The stats panel stays hidden until StartCutScene fills it.
		outbatsmanStat.SetActive (false);
		cutSceneEnded = false;
		canFinishCutScene = false;
	}

	public void createPlayers ()
	{
		// With the doubling in UpdateCutScene, 1.8 gives 3.6 units per second, about 9 units over
		// the 2.5 s the scene lasts without a press.
		speed = new float[1] { 1.8f };

		PlayerInfo[] pi = Match.mmd.yourTeam.rosterPlayerInfos;

		PlayerOut = Match.mmd.currentInnings.battingTeam.previousBatsman;
		PlayerOut.animator.speed = 1f;
		PlayerOut.resetModelTransformOnly ();
		Debug.Log (" || >>" + PlayerOut.info.name + ": :" + PlayerOut.playerRole);
		// High-end builds turn on the helmet object; low-end builds instead show the batsman
		// variant and hide the bowler and keeper variants.
		if (CustomBuildSettings.isForHighEndDevices) {
			PlayerOut.playerRenderer.helmet.gameObject.SetActive (true);
		} else {
			PlayerOut.playerRenderer.LowEndDevices_Batsman.SetActive (true);
			PlayerOut.playerRenderer.LowEndDevices_Bowler.SetActive (false);
			PlayerOut.playerRenderer.LowEndDevices_Keeper.SetActive (false);
		}

		PlayerOut.transform.position = startPos [0].transform.position;
		PlayerOut.transform.rotation = Quaternion.LookRotation ((endPos [0].transform.position - startPos [0].transform.position).normalized, Vector3.up);
		PlayerOut.animator.SetTrigger ("Play_FreeAnimations");
		PlayerOut.animator.SetInteger ("WalkNumber", 3);
		PlayerOut.playerRenderer.refreshModel ();
		PlayerOut.createPlayer (AllModelDefinations.amd.getModelDefination (PlayerOut.info.modelDefinationPrefabName));


		// The same low-end toggles are applied again after createPlayer, and UpdateCutScene
		// repeats them every frame.
		if (!CustomBuildSettings.isForHighEndDevices) {
			PlayerOut.playerRenderer.LowEndDevices_Batsman.SetActive (true);
			PlayerOut.playerRenderer.LowEndDevices_Bowler.SetActive (false);
			PlayerOut.playerRenderer.LowEndDevices_Keeper.SetActive (false);
		}
	}
	void endTween ()
	{
		this.gameObject.SetActive (false);
		MyDebug.log ("endTween");
	}
	//---------------------------------
	public override void StartCutScene ()
	{
		cutSceneEnded = false;
		this.gameObject.SetActive (true);
		CamManager.cm.activateCutSceneCam (cam);
		createPlayers ();
		outbatsmanStat.SetActive (true);
		// Prefixing string.Empty makes these string concatenations; for example, 34 runs from 27
		// balls shows "34 Runs" and "27 Balls".
		batsmanName.text = string.Empty + Match.mmd.currentInnings.battingTeam.previousBatsman.info.name;
		batsmanRuns.text = string.Empty + Match.mmd.currentInnings.battingTeam.previousBatsman.runsScored + " Runs";
		batsmanBalls.text = string.Empty + Match.mmd.currentInnings.battingTeam.previousBatsman.ballsFaced + " Balls";
		MyDebug.log ("StartStadiumCutScene", this);
		MyDebug.log ("Play ANIMATION............");

		MyDebug.log ("StartWalkoutCutScene", this);

		screenTimeCounter = 0;

		// The random pick is overwritten, so camSwitch receives 0; both of its cases use the same
		// offset.
		camStyle = Random.Range (0, 2);
		camStyle=0;
		// Must run after createPlayers, because the offset is taken from the player's position on
		// startPos[0].
		camSwitch (camStyle);


	}

	public override void UpdateCutScene ()
	{
		screenTimeCounter += Time.deltaTime;
		PlayerOut.transform.position += ((endPos [0].transform.position - startPos [0].transform.position).normalized) * (Time.deltaTime) * 2f * speed [0];


		camUpdate (camStyle);
		// A held press after 0.2 s sets the counter past 2.5, ending the scene on this frame.
		if (Input.GetMouseButton (0) && screenTimeCounter > 0.2f) {
			screenTimeCounter = 6;		
		}


		if (screenTimeCounter > 2.5) {
			// Snaps onto endPos[0] so the final position does not depend on frame timing.
			PlayerOut.transform.position = endPos [0].transform.position;
			cutSceneEnded = true;
		}

		if (!CustomBuildSettings.isForHighEndDevices) {
			PlayerOut.playerRenderer.LowEndDevices_Batsman.SetActive (true);
			PlayerOut.playerRenderer.LowEndDevices_Bowler.SetActive (false);
			PlayerOut.playerRenderer.LowEndDevices_Keeper.SetActive (false);
		}
	}
	public override void EndCutScene ()
	{
		CamManager.cm.deactivateCutSceneCam (cam);
		outbatsmanStat.SetActive (false);
		MyDebug.log ("EndSWalkoutCutScene", this);
		hasShownCutScene = true;
	}

	/// <summary>
	/// Puts the camera at (-6.35, 1.4, -2.81) from the player and aims it at a point 1.4 up and
	/// offset by -0.1 on z.
	/// </summary>
	void camSwitch (int camStyle)
	{
		switch (camStyle) {
		case 0 : 
			{

				cam.transform.position = PlayerOut.transform.position + new Vector3 (-6.35f, 1.4f, -2.81f);
				cam.transform.LookAt (PlayerOut.transform.position + new Vector3 (0, 1.4f, -.1f));
				break;

			}
		case 1 : 
			{

				cam.transform.position = PlayerOut.transform.position + new Vector3 (-6.35f, 1.4f, -2.81f);
				cam.transform.LookAt (PlayerOut.transform.position + new Vector3 (0, 1.4f, -.1f));
				break;

			}

		}
	}

	/// <summary>
	/// Repeats the same offset and LookAt every frame, so the camera moves rigidly with the player,
	/// with no smoothing.
	/// </summary>
	void camUpdate (int camStyle)
	{
		switch (camStyle) {
		case 0 : 
			{
				cam.transform.position = PlayerOut.transform.position + new Vector3 (-6.35f, 1.4f, -2.81f);
				cam.transform.LookAt (PlayerOut.transform.position + new Vector3 (0, 1.4f, -.1f));

				break;

			}
		case 1 : 
			{
				cam.transform.position = PlayerOut.transform.position + new Vector3 (-6.35f, 1.4f, -2.81f);
				cam.transform.LookAt (PlayerOut.transform.position + new Vector3 (0, 1.4f, -.1f));
				break;

			}

		}
	}
}
