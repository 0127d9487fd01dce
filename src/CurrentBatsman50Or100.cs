/*
 * Shows a stats card for the batting side's current batsman while a cut-scene camera drifts around
 * the ground. StartCutScene picks the batsman and team, advances cameraStyle, places the camera
 * with switchCam and fills the card with loadStrikerstats. Each UpdateCutScene then moves the
 * camera with updateCam and counts time until three seconds pass or a click cuts it short. At that
 * point strikersStatGone flags the scene ended, and EndCutScene restores the field radar and
 * releases the camera.
 */
using UnityEngine;
using UnityEngine.UI;
public class CurrentBatsman50Or100 : CutScene 
{
	
   
    public static CurrentBatsman50Or100 instance;
    public GameObject cam;
    public	Player batsman;
    public Team team;
    /// <summary>
    /// Pose index kept between runs. Each start adds one and wraps past 10 to 0, so from 0 the
    /// poses go 1, 2 … 10, 0, 1.
    /// </summary>
    public int cameraStyle;
    private string strikerType;
    public Text strikerName;
    public Text strikerTypeText;
    public Text age;
    public Text hunderds;
    public Text fifties;
    public Text strikeRate;
    public Image countryImage;
    public Animator batsmanStatAnimator;
    /// <summary>
    /// True while the card timer runs; cleared when the timer fires, so the ending step runs once.
    /// </summary>
    private bool strikerStatsScreen;
    /// <summary>
    /// Seconds the card has been up; reset to 0 when it fires, so the next run counts from zero.
    /// </summary>
    private float strikerStatsScreenCounter;

    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        cutSceneEnded = false;
        canFinishCutScene = false;
    }

    public override void StartCutScene()
    {
        // The radar is hidden for the whole scene and shown again in EndCutScene.
        FieldView.instance.hideFieldRadar();
        // batsman must be set before switchCam below, since every pose except 0 reads its
        // handedness or position.
        batsman                    = Match.mmd.currentInnings.battingTeam.currentBatsman;
        team                     =Match.mmd.currentInnings.battingTeam;
        cutSceneEnded = false;
        strikerStatsScreen = true;
        //default animations for walking for players
        batsman.animator.SetInteger("WalkNumber", Random.Range(0, 2));
	        //CAMERA SHIT
        cameraStyle += 1;
        // The style was just incremented, so 10 becomes 11 here and then wraps to 0.
        if (cameraStyle > 10)
        {
            cameraStyle = 0;
        }
        switchCam(cameraStyle);
        CamManager.cm.activateCutSceneCam (cam);
        MyDebug.log("StartCurrentBatsman50Or100",this);
     	loadStrikerstats(batsman);	

    }

    public override void UpdateCutScene()
    {
        updateCam(cameraStyle);
        if (strikerStatsScreen)
        {
            strikerStatsScreenCounter += Time.deltaTime;
            // A click sets the counter to exactly 3. The check below needs more than 3, so the
            // card leaves on the next frame, once another deltaTime is added.
            if (Input.GetMouseButtonUp(0))
            {
                strikerStatsScreenCounter = 3;
            }
            
        }
        // Without a click this fires after just over 3 seconds, about 180 frames at 60 fps.
        if (strikerStatsScreenCounter > 3 && strikerStatsScreen)
        {
            cutSceneEnded = true;
            strikersStatGone();
            strikerStatsScreen = false;
            strikerStatsScreenCounter = 0;
        }
    }
    public override void EndCutScene()
    {
        // Undoes the radar hiding and camera activation done in StartCutScene.
        FieldView.instance.showFieldRadar();
        CamManager.cm.deactivateCutSceneCam(cam);
        MyDebug.log("EndCurrentBatsman50Or100", this);
        hasShownCutScene = true;
    }

    public void loadStrikerstats(Player player)
    {
        // The card slides in only for a batsman with no deliveries yet; strikersStatGone tests the
        // same count before sliding it out.
        if (player.deliveriesPlayed.Count < 1)
        {
            batsmanStatAnimator.gameObject.SetActive(true);
            batsmanStatAnimator.SetTrigger("ComeFromRight");
        }
        MyDebug.log("HI");
		strikerStatsScreen = true;        
		if( player.info.isRightHanded ) {
			strikerTypeText.text=  "Right Hand Batsman";
		} else{
			strikerTypeText.text=  "Left Hand Batsman";
		}

        // Reads team, which StartCutScene sets, so team must be assigned before this runs.
        this.countryImage.sprite = team.flag;
        strikerName.text = player.info.name;
        age.text = player.info.age.ToString();
        this.hunderds.text = player.info.careerStats.centuries.ToString();
        fifties.text = player.info.careerStats.fifties.ToString();
        strikeRate.text = player.info.careerStats.battingAverage.ToString();
    }

    public void strikersStatGone()
    {


        // Sets the end flag itself, so a direct call also ends the scene.
        cutSceneEnded = true;
        if (batsman.deliveriesPlayed.Count < 1)
        {
		    batsmanStatAnimator.SetTrigger("HideToRight");
        }
    }

    //##################
    //CAMERA POSITIONS&ANIMATION
    //##################

    public void switchCam(int cameraStyle)
    {
        // Each style sets a field of view and a pose. Styles 1 to 10 mirror x and yaw for a
        // left-hander, e.g. style 2 stands at x -17.6 for a right-hander and 17.6 for a
        // left-hander. Style 0 mirrors on bowlingSide instead. Styles 0 to 3 aim with LookAt, and
        // 4 to 10 set a fixed Euler rotation. Any other value leaves the camera as it was.
        switch (cameraStyle)
        {
            case 0:
                this.cam.GetComponent<Camera>().fieldOfView = 6.9f;
                this.cam.transform.position = new Vector3(((int)BowlerManager.bm.bowlingSide==-1) ? -5.11f : 5.11f, 2.9f, -44f);
                this.cam.transform.LookAt(new Vector3(((int)BowlerManager.bm.bowlingSide == -1) ? 2.08f : -2.08f, 0f, 12.29f));
                break;
            case 1:
                this.cam.GetComponent<Camera>().fieldOfView = 6.9f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? 2.37f : -2.37f, 1.85f, 31.17f);
                this.cam.transform.LookAt(new Vector3((batsman.info.isRightHanded) ? 0.376f : -0.376f, 0.759f, 9.92f));
                break;
            case 2:
                this.cam.GetComponent<Camera>().fieldOfView = 9.9f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? -17.6f : 17.6f, 0.8f, 10.81f);
                this.cam.transform.LookAt(new Vector3(0, 1.145f, 10.183f));
                break;
            case 3:
                this.cam.GetComponent<Camera>().fieldOfView = 15.8f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? 0.64f : -0.64f, 0.53f, -2.4f);
                this.cam.transform.LookAt(batsman.transform.position + Vector3.up*1.251f + ((batsman.info.isRightHanded) ? Vector3.right * -0.293f : Vector3.right * 0.293f));
                break;
            case 4:
                this.cam.GetComponent<Camera>().fieldOfView = 10.6f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? -16.9f : 16.9f, 1.44f, -6.19f);
                this.cam.transform.rotation = Quaternion.Euler(0.533f, (batsman.info.isRightHanded) ? -315.05f : 315.05f, 0f);
                break;
            case 5:
                this.cam.GetComponent<Camera>().fieldOfView = 10.6f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? -14.19f : 14.19f, 1.91f, 28.07f);
                this.cam.transform.rotation = Quaternion.Euler(2.144f, (batsman.info.isRightHanded) ? -219.724f : 219.724f, 0f);
                break;
            case 6:
                this.cam.GetComponent<Camera>().fieldOfView = 31.8f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? 2.18f : -2.18f, 1.26f, 18.69f);
                this.cam.transform.rotation = Quaternion.Euler(1.46f, (batsman.info.isRightHanded) ? -165.399f : 165.399f, 359.8f);
                break;
            case 7:
                this.cam.GetComponent<Camera>().fieldOfView = 31.8f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? 2.61f : -2.61f, 5.17f, 21.89f);
                this.cam.transform.rotation = Quaternion.Euler(15.423f, (batsman.info.isRightHanded) ? -170.25f : 170.25f, 1.1535f);
                break;
            case 8:
                this.cam.GetComponent<Camera>().fieldOfView = 31.8f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? -4.3f : 4.3f, 5.17f, 22.5f);
                this.cam.transform.rotation = Quaternion.Euler(15.42f, (batsman.info.isRightHanded) ? -194.47f : 194.47f, 0f);
                break;
            case 9:
                this.cam.GetComponent<Camera>().fieldOfView = 31.8f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? -15.04f : 15.04f, 8.77f, 21.3f);
                this.cam.transform.rotation = Quaternion.Euler(17.736f, (batsman.info.isRightHanded) ? -222.3555f : 222.3555f, 356.4517f);
                break;
            case 10:
                this.cam.GetComponent<Camera>().fieldOfView = 31.8f;
                this.cam.transform.position = new Vector3((batsman.info.isRightHanded) ? -6.3f : 6.3f, 4.2f, 2.2f);
                this.cam.transform.rotation = Quaternion.Euler(17.736f, (batsman.info.isRightHanded) ? -318.85f : 318.85f, 356.4572f);
                break;

        }
    }

    public void updateCam(int cameraStyle)
    {
        // Adds a drift scaled by deltaTime, so speed is the same at any frame rate: 1/5 unit a
        // second for style 0, 1/12 for 1, 1/8 along z for 2 and 1/18 for 3 to 9. Styles 0 to 3
        // re-aim each frame and 4 to 9 keep their rotation. Style 10 has no case, so its camera
        // holds the pose switchCam gave it.
        switch (cameraStyle)
        {
            case 0:
                // Moves away from x = 0 on whichever side the camera stands, e.g. from 5.11 it
                // reaches about 5.71 after 3 seconds.
                this.cam.transform.position += Vector3.right *((cam.transform.position.x>0) ?  Time.deltaTime / 5f:-Time.deltaTime/5f);
                this.cam.transform.LookAt(new Vector3(((int)BowlerManager.bm.bowlingSide == -1) ? 2.08f : -2.08f, 0f, 12.29f));
                break;
            case 1:
                this.cam.transform.position += Vector3.right * ((batsman.info.isRightHanded) ? Time.deltaTime / 12f : -Time.deltaTime / 12f);
                this.cam.transform.LookAt(new Vector3((batsman.info.isRightHanded) ? 0.376f : -0.376f, 0.759f, 9.92f));
                break;
            case 2:
                this.cam.transform.position += Vector3.forward * ((batsman.info.isRightHanded) ? Time.deltaTime / 8f : -Time.deltaTime / 8f);
                this.cam.transform.LookAt(new Vector3(0, 1.145f, 10.183f));
                break;
            case 3:
                this.cam.transform.position += Vector3.right * ((batsman.info.isRightHanded) ? -Time.deltaTime / 18f : Time.deltaTime / 18f);
                // Aims at a point 1.251 above the batsman's live position and 0.293 to one side,
                // so the shot follows him if he moves.
                this.cam.transform.LookAt(batsman.transform.position + Vector3.up * 1.251f + ((batsman.info.isRightHanded) ? Vector3.right * -0.293f : Vector3.right * 0.293f));
                break;
            case 4:
                this.cam.transform.position += Vector3.right * ((batsman.info.isRightHanded) ? -Time.deltaTime / 18f : Time.deltaTime / 18f);
                break;
            case 5:
                this.cam.transform.position += Vector3.right * ((batsman.info.isRightHanded) ? -Time.deltaTime / 18f : Time.deltaTime / 18f);
                break;
            case 6:
                this.cam.transform.position += Vector3.right * ((batsman.info.isRightHanded) ? -Time.deltaTime / 18f : Time.deltaTime / 18f);
                break;
            case 7:
                this.cam.transform.position += Vector3.right * ((batsman.info.isRightHanded) ? -Time.deltaTime / 18f : Time.deltaTime / 18f);
                break;
            case 8:
                this.cam.transform.position += Vector3.right * ((batsman.info.isRightHanded) ? -Time.deltaTime / 18f : Time.deltaTime / 18f);
                break;
            case 9:
                this.cam.transform.position += Vector3.right * ((batsman.info.isRightHanded) ? -Time.deltaTime / 18f : Time.deltaTime / 18f);
                break;          
        }
    }

}
