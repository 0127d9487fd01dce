/*
 * Walks the batsman who has just come to the pitch from startPos[0] toward endPos[0], while a
 * following camera tracks him and the striker's stats panel is loaded. StartCutScene sets up the
 * player before picking one of two camera offsets, because camSwitch reads the player's position.
 * UpdateCutScene moves the player and the camera each frame and ends the scene after four seconds
 * or a held press, snapping the player onto endPos[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class WalkinBatsmanCutScene : CutScene
{
	public static WalkinBatsmanCutScene instance;
	public Player playerNew;
	/// <summary>
	/// Doubled in UpdateCutScene, so 1.1 gives 2.2 units per second.
	/// </summary>
	public float[] speed = new float[1] { 1.1f };
	public GameObject cam;
	public GameObject[] startPos;
	public GameObject[] endPos;

	/// <summary>
	/// Seconds since StartCutScene; a press sets it to 6 to pass the end threshold.
	/// </summary>
	public float screenTimeCounter;
	public int camStyle;

	void Awake ()
	{
		instance = this;
	}
	void Start ()
	{
		cutSceneEnded = false;
		canFinishCutScene = false;
	}

	public void createPlayers ()
	{
		PlayerInfo[] pi = Match.mmd.yourTeam.rosterPlayerInfos;

        MyDebug.log("CREATING PLAYERS 1111111111............");


		//Players come from the player pool; they are set up here.
		playerNew = Match.mmd.currentInnings.battingTeam.justCameToPitch;
		if (!playerNew)
		{
			MyDebug.logError ("striker is null", this);
		}
		playerNew.animator.speed = 1;
		playerNew.resetModelTransformOnly ();
		playerNew.transform.position = startPos [0].transform.position;
		playerNew.transform.rotation = Quaternion.LookRotation ((endPos [0].transform.position - startPos [0].transform.position).normalized, Vector3.up);
		playerNew.animator.GetComponent<Animator> ().SetTrigger ("Play_FreeAnimations");
		playerNew.animator.GetComponent<Animator> ().SetInteger ("WalkNumber", 0);
		playerNew.playerRenderer.refreshModel ();
		playerNew.createPlayer (AllModelDefinations.amd.getModelDefination (playerNew.info.modelDefinationPrefabName));
	}



	//---------------------------------
	public override void StartCutScene ()
	{
		cutSceneEnded = false;
        MyDebug.log("Walkin Start Called//....");
		createPlayers ();
		this.gameObject.SetActive (true);
		CamManager.cm.activateCutSceneCam (cam);
		CurrentBatsmanStatsCutScene.instance.loadStrikerstats (Match.mmd.currentInnings.battingTeam.currentBatsman);
		MyDebug.log ("StartWalkinBatsmanCutScene", this);
        // The integer Random.Range excludes its upper bound, so camStyle is 0 or 1, matching the
        // two cases in camSwitch and camUpdate.
        camStyle = UnityEngine.Random.Range(0, 2);
        camSwitch(camStyle);
		screenTimeCounter = 0;
		Debug.Log ("YO1");
		// An exception from the ad event is caught and logged, so StartCutScene still returns
		// normally.
		try {
			NeocortexData.Neocortex.onCustomEventG ("OnCustomBatsmanWalkin", NeocortexData.Neocortex.AdPlacement.Bottom_Banner);
		} catch {
			Debug.Log ("Neocortex issue");
		}
		Debug.Log ("YO2");

	}

	public override void UpdateCutScene ()
	{
		screenTimeCounter += Time.deltaTime;
		// Over the full 4 s, this covers about 8.8 units along the start-to-end direction.
		playerNew.transform.position += ((endPos [0].transform.position - startPos [0].transform.position).normalized) * (Time.deltaTime) * 2f * speed [0];
		camUpdate (camStyle);
		// Holding the button, not only releasing it, after 0.2 s ends the scene on this frame,
		// since 6 exceeds the 4 s check below.
		if (Input.GetMouseButton (0) && screenTimeCounter > 0.2f) {
			screenTimeCounter = 6;		
		}


		if (screenTimeCounter > 4f) {
			// Snaps to endPos[0] so the batsman finishes on the marker however far the timed walk
			// got.
			playerNew.transform.position = endPos [0].transform.position;
			cutSceneEnded = true;
		}


	}
	public override void EndCutScene ()
	{
		CamManager.cm.deactivateCutSceneCam (cam);
		MyDebug.log ("EndSWalkinCutScene", this);
		hasShownCutScene = true;
		// Hides the stats panel that StartCutScene filled through loadStrikerstats.
		CurrentBatsmanStatsCutScene.instance.batsmanStatAnimator.SetTrigger ("HideToRight");
	}

	/// <summary>
	/// Places the camera at a fixed side offset, 12 or 13 units on x and 1.2 up, aimed at a point
	/// 1.22 above the player's position.
	/// </summary>
	void camSwitch (int camStyle)
	{
		switch (camStyle) {
		case 0 : 
			{

				cam.transform.position = playerNew.transform.position + new Vector3 (12f, 1.2f, 13f);
				cam.transform.rotation = Quaternion.LookRotation (((playerNew.transform.position + Vector3.up * 1.22f) - (cam.transform.position)).normalized);
				break;

			}
		case 1 : 
			{
				cam.transform.position = playerNew.transform.position + new Vector3 (13f, 1.2f, -13f);
				cam.transform.rotation = Quaternion.LookRotation (((playerNew.transform.position + Vector3.up * 1.22f) - (cam.transform.position)).normalized);
				break;

			}

		}
	}

	/// <summary>
	/// Keeps the same offset each frame so the camera travels with the player, but eases its
	/// rotation with a Slerp factor of deltaTime * 10.
	/// </summary>
	void camUpdate (int camStyle)
	{
		switch (camStyle) {
		case 0 : 
			{
				cam.transform.position = playerNew.transform.position + new Vector3 (12f, 1.2f, 13f);
				cam.transform.rotation = Quaternion.Slerp (cam.transform.rotation, Quaternion.LookRotation (((playerNew.transform.position + Vector3.up * 1.22f) - (cam.transform.position)).normalized), Time.deltaTime * 10f);

				break;

			}
		case 1 : 
			{
				cam.transform.position = playerNew.transform.position + new Vector3 (13f, 1.2f, -13f);
				cam.transform.rotation = Quaternion.Slerp (cam.transform.rotation, Quaternion.LookRotation (((playerNew.transform.position + Vector3.up * 1.22f) - (cam.transform.position)).normalized), Time.deltaTime * 10f);

				break;

			}

		}
	}

}
