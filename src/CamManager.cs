/*
 * Defines a timer-flag holder and a camera director that, while a match is running, picks the
 * active broadcast camera from the ball's position. CamManager registers itself in cm from Awake.
 * Each frame, Update reads GameManager, Match, FieldManager and BallInformationHolder and calls
 * switchToCamera, which disables the previous camera's GameObject before enabling the new one.
 * Cut-scene cameras go around this through activateCutSceneCam and deactivateCutSceneCam, which
 * rely on currentMainCamera being the one to restore.
 */
using UnityEngine;

[System.Serializable]
public class State
{
	private bool _b;
	public State()
	{
	}

	public float t;
	
	/// <summary>
	/// Setting b to false also resets the timer t to 0; setting it true leaves t untouched.
	/// </summary>
	public bool b {
	    get {
	        return _b;
	    }
	    set {
	        _b = value;
	        if(value == false)
	        {
	        	t = 0f;
	        }
	    }
	}

	public void setZero()
	{
		b = false;
		t = 0;
	}
}

public class CamManager : MonoBehaviour 
{
	public Transform leftCam;
	public Transform rightCam;

	public Transform forwardCam;
	public Transform forwardLeftCam;
	public Transform forwardRightCam;
	
	public Transform backwardCam;
	public Transform backRightCam;
	public Transform backLeftCam;
	
	public Transform fielderCamera;
	public Transform gamePlayCam;
	public Transform umpireCam;

	public Transform replayCam;
	
	public static CamManager cm;

	public Camera currentMainCamera;
	public GameObject cutSceneCam;

	void Awake()
	{
		cm = this;
	}
	// Use this for initialization
	void Start () 
	{
		// The first two steps act on the same GameObject, so gamePlayCam ends up active and
		// recorded as currentMainCamera.
		currentMainCamera = gamePlayCam.GetComponent<Camera>();
		currentMainCamera.gameObject.SetActive(false);
		gamePlayCam.gameObject.SetActive(true); 
		
		currentMainCamera = gamePlayCam.GetComponent<Camera>();
	}


	/// <summary>
	/// Hides the current camera and shows the given one, remembering it for deactivateCutSceneCam;
	/// currentMainCamera itself is not changed, so it is what comes back afterwards.
	/// </summary>
	public void activateCutSceneCam(GameObject cutSceneCam)
	{
		currentMainCamera.gameObject.SetActive(false);
		cutSceneCam.SetActive(true);
		this.cutSceneCam = cutSceneCam;
	}
	/// <summary>
	/// Re-enables currentMainCamera and disables the stored cutSceneCam rather than the argument; a
	/// mismatch is only logged.
	/// </summary>
	public void deactivateCutSceneCam(GameObject c)
	{
		if(c == cutSceneCam)
		{
			
		}
		else
		{
			MyDebug.logError("deactivate of a cutscene is deactivating some wrong cam ");
		}
		currentMainCamera.gameObject.SetActive(true);
		cutSceneCam.SetActive(false);
	}
	// Update is called once per frame
	public void Update () 
	{
		// No switching happens during replay playback or while exiting to the menu.
		if(RecordManager.Instance.isPlaying || PauseMenu.pm.gameIsExitingToMenu)
        {
            return;
        }
		
		if(GameManager.gm.currentState == "MatchRunning1")
		{
			if(Match.mmd.currentInnings.inningStates == "beginState_0")
			{
				switchToCamera(gamePlayCam);	
			}
			if(Match.mmd.currentInnings.inningStates == "ballHitTravelling_5")
			{
				if(FieldManager.fm.nearFielder)
				{
					// The fielder camera wins when a fielder is near and the ball is 20 to 50
					// units from the origin, for example at (30, 0, 10), about 31.6 units away.
					if(BallInformationHolder.ballInfo.transform.position.magnitude < 50f)
					{
						if(BallInformationHolder.ballInfo.transform.position.magnitude > 20f)
						{	
							switchToCamera(fielderCamera);
							return;
						}
					}
				}

				// Otherwise z below -20 picks a back camera and z above 30 a forward one, each
				// split by the sign of x. Failing that, x beyond 13 or -13 picks a side camera,
				// for example x = 15 gives leftCam. The middle band returns to gamePlayCam.
				if(BallInformationHolder.ballInfo.transform.position.z < -20f)
				{
					if(BallInformationHolder.ballInfo.transform.position.x > 0)
					{
			    		switchToCamera(backRightCam);
					}
					else
					{
						switchToCamera(backLeftCam);
					}
				}
				else if(BallInformationHolder.ballInfo.transform.position.z > 30)
				{
					if(BallInformationHolder.ballInfo.transform.position.x > 0f)
					{
						switchToCamera(forwardRightCam);
					}
					else
					{
						switchToCamera(forwardLeftCam);
					}
				}
				else if(BallInformationHolder.ballInfo.transform.position.x > 13f)
				{
					 switchToCamera(leftCam);
				}
				else if(BallInformationHolder.ballInfo.transform.position.x < -13f)
				{
					switchToCamera(rightCam);
				}
				else
				{
					switchToCamera(gamePlayCam);
				}
			}
		}
	}

	void switchToCamera(Transform cam)
	{
		// Does nothing when the requested camera is already current, so calling it every frame
		// causes no toggling.
		if(currentMainCamera != cam.GetComponent<Camera>())
		{
			//Here condition checking if the desired cameraa is not the current camera 
			//then only disable this camera
			currentMainCamera.gameObject.SetActive(false);
			cam.gameObject.SetActive(true);
			currentMainCamera = cam.GetComponent<Camera>();
		}	
	}	
}
