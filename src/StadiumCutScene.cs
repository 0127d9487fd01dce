/*
 * Runs the opening stadium fly-through with welcome commentary. A random wide shot, style 0 or 1,
 * slides the camera sideways. Once counter passes 8 seconds, the pitch report animator is
 * triggered and the camera cuts to a random close shot, style 10 to 12, that interpolates over the
 * next 8 seconds. The scene ends when counter exceeds 18, and a mouse release jumps counter to 50
 * to end it at once. The object hides itself in Start and is shown while the scene runs.
 */
using UnityEngine;

public class StadiumCutScene : CutScene
{

	public static StadiumCutScene instance;
	public GameObject cam;
	public Transform[] waypoint1, waypoint2, waypoint3, waypoint4;
	public GameObject lookTarget;
	public Transform[] lookAtPath1, lookAtPath2, lookAtPath3, lookAtPath4;
	public Animator pitchReportAnimator;
	public int cameraStyle;
	float counter;
	
	void Awake ()
	{
		instance = this;
	}
	
	void Start ()
	{
		cutSceneEnded = false;
		canFinishCutScene = false;
		gameObject.SetActive (false);
	}

	void endTween ()
	{
		gameObject.SetActive (false);
		MyDebug.log ("endTween");
	}
	
	public override void StartCutScene ()
	{
		CommentryAudio.ca.StadiumRoamWelcome();
		cutSceneEnded = false;
		gameObject.SetActive (true);
		MyDebug.log ("StartStadiumCutScene", this);
		// Integer Random.Range excludes the maximum, so this picks style 0 or 1.
		cameraStyle = Random.Range (0, 2);
		CamManager.cm.activateCutSceneCam (cam);
		switchCam (cameraStyle);
		
	}
	
	public override void UpdateCutScene ()
	{
		updateCam (cameraStyle);
		if (Input.GetMouseButtonUp (0)) {
			MyDebug.log ("Pressed");
			// A skip before the report appears hides the report panel; counter = 50 then skips the
			// close-shot window and passes 18, so the scene ends this frame.
			if (counter <= 8)
				pitchReportAnimator.gameObject.SetActive (false);
			counter = 50;
		}
		counter += Time.deltaTime;
		// This window is entered once: counter jumps to 10, so the close shot's interpolation
		// starts at t = 0 and the block cannot repeat.
		if (counter > 8 && counter < 9) {
			pitchReportAnimator.SetTrigger ("Comming");
			counter = 10;
			// Picks 10, 11 or 12.
			cameraStyle = Random.Range (10, 13);
			switchCam (cameraStyle);
		}
		if (counter > 18) {
			cutSceneEnded = true;
		}
	}
	
	public override void EndCutScene ()
	{
		endTween ();
		CommentryAudio.ca.clearBufferAndStop ();
		pitchReportAnimator.SetTrigger ("Going");
		CamManager.cm.deactivateCutSceneCam (cam);
		MyDebug.log ("EndStadiumCutScene", this);
		hasShownCutScene = true;
	}

	public void switchCam (int cameraStyle)
	{
		switch (cameraStyle) {
			case 0:
				cam.GetComponent<Camera> ().fieldOfView = 60;
				cam.transform.position = new Vector3 (-82.3f, 6.8f, -51.8f);
				cam.transform.rotation = Quaternion.Euler(1.627351f, 51.982f, 0f);
				break;
			case 1:
				cam.GetComponent<Camera> ().fieldOfView = 48.6f;
				cam.transform.position = new Vector3 (-54.82f, 0.709f, 38.308f);
				cam.transform.rotation = Quaternion.Euler(350.75f, 99.07f, 1.377f);
				break;
			case 10:
					cam.GetComponent<Camera> ().fieldOfView = 27;
					cam.transform.position = new Vector3 (3.14f, 4.8f, 21.4f);
					cam.transform.rotation = Quaternion.Euler(15.463f,194.311f,0);
				  break;
			case 11:
					cam.GetComponent<Camera> ().fieldOfView = 60;
					cam.transform.position = new Vector3 (-5, 0.9f, 5.8f);
					cam.transform.rotation = Quaternion.Euler(7.4146f, 64.73f, 0.547f);
					break;
			case 12:
					cam.GetComponent<Camera> ().fieldOfView = 21;
					cam.transform.position = new Vector3 (-0.98f, 0.83f, 16.4f);
					cam.transform.rotation = Quaternion.Euler(3.55f, 175.53f, 0.373f);
					break;
		}
	}

	public void updateCam (int cameraStyle)
	{
		switch (cameraStyle) {
			case 0:
					// Wide shots move along the camera's own right axis at one unit per second
					// while the rotation is held fixed.
					cam.transform.position += cam.transform.right * Time.deltaTime * 1;
					cam.transform.rotation = Quaternion.Euler(1.627351f, 51.982f, 0f);
					break;
			case 1:
					cam.transform.position += cam.transform.right * Time.deltaTime * 1;
					cam.transform.rotation = Quaternion.Euler(350.75f, 99.07f,1.377f);
					break;
			
			case 10:
					// (counter - 10) / 8 runs from 0 at counter 10 to 1 at counter 18, when the
					// scene ends; for example, counter 14 puts the camera halfway between the two
					// points.
					cam.transform.position = Vector3.Lerp (new Vector3 (3.14f, 4.8f, 21.4f), new Vector3 (3.1f, 4.8f, 12.6f), (counter - 10) / 8);
					cam.transform.rotation = Quaternion.Slerp(Quaternion.Euler(15.463f,194.311f,0), Quaternion.Euler(21.768f,194.3118f,0), (counter - 10)/8);
					break;
			case 11:
					cam.transform.position = Vector3.Lerp (new Vector3 (-5, 0.9f, 5.8f), new Vector3 (-1.77f, 0.9f, 5.8f), (counter - 10) / 8);
					cam.transform.rotation = Quaternion.Slerp(Quaternion.Euler(7.4146f, 64.73f, 0.547f), Quaternion.Euler(7.41495f, 20.66f, 0.5407f), (counter - 10)/8);
					break;
			case 12:
					cam.transform.position = Vector3.Lerp (new Vector3 (-0.98f, 0.83f, 16.4f), new Vector3 (-0.98f, 0.83f, 10.4f), (counter - 10) / 8);
					cam.transform.rotation = Quaternion.Slerp(Quaternion.Euler(3.55f, 175.53f, 0.373f), Quaternion.Euler(3.55f, 175.53f, 0.373f), (counter - 10)/8);
					break;
		}
		
	}

	
}
