/*
 * Puts up a card with the current batsman's handedness, age, flag and career figures while a
 * cut-scene camera slowly moves around the field. Starting the scene reads the batting team and
 * batsman, steps cameraStyle to the next pose, sets that pose with switchCam and writes the card
 * with loadStrikerstats. Every UpdateCutScene call then drifts the camera and runs a three-second
 * timer that a click can shorten. When the timer fires, strikersStatGone ends the scene and slides
 * the card away, and EndCutScene brings back the field radar and hands the camera back.
 */
using UnityEngine;
using UnityEngine.UI;
public class CurrentBatsmanStatsCutScene : CutScene 
{
	
   
    public static CurrentBatsmanStatsCutScene instance;
    public GameObject cam;
    public Player batsman;
    public Team team;
    /// <summary>
    /// Survives between runs: each start adds one and wraps 11 to 0, so a value of 4 shows pose 5
    /// next time.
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
    /// Guards the timer so the end step inside UpdateCutScene runs only once per showing.
    /// </summary>
    private bool strikerStatsScreen;
    /// <summary>
    /// Time in seconds the card has been visible; set back to 0 after it fires.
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
        // Hidden here and shown again in EndCutScene.
        FieldView.instance.hideFieldRadar();
        // switchCam, updateCam and strikersStatGone all read batsman, so it is assigned before any
        // of them run.
        batsman                     = Match.mmd.currentInnings.battingTeam.currentBatsman;
        team                     =Match.mmd.currentInnings.battingTeam;
        cutSceneEnded = false;
        strikerStatsScreen = true;
        //default animations for walking for players
        batsman.animator.SetInteger("WalkNumber", Random.Range(0, 2));
	        //CAMERA SHIT
        cameraStyle += 1;
        // Wraps the just-incremented style, e.g. 10 goes to 11 and then to 0.
        if (cameraStyle > 10)
        {
            cameraStyle = 0;
        }
        // Every pose except 0 reads batsman, assigned above.
        switchCam(cameraStyle);
        CamManager.cm.activateCutSceneCam (cam);
        MyDebug.log("StartCurrentBatsmanStatsCutScene",this);
     	loadStrikerstats(batsman);	

    }

    public override void UpdateCutScene()
    {
        updateCam(cameraStyle);
        if (strikerStatsScreen)
        {
            strikerStatsScreenCounter += Time.deltaTime;
            // A click sets the counter to exactly 3. The strict test below fails that frame and
            // passes on the next, after one more deltaTime.
            if (Input.GetMouseButtonUp(0))
            {
                strikerStatsScreenCounter = 3;
            }
            
        }
        // With no click this passes just after 3 seconds, roughly 180 frames at 60 fps.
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
        // Reverses the radar hiding and camera switch from StartCutScene.
        FieldView.instance.showFieldRadar();
        CamManager.cm.deactivateCutSceneCam(cam);
        MyDebug.log("EndCurrentBatsmanStatsCutScene", this);
        hasShownCutScene = true;
    }

    public void loadStrikerstats(Player player)
    {
        // Only a batsman who has faced no deliveries gets the slide-in; the same count decides the
        // slide-out in strikersStatGone.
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

        // Uses team from StartCutScene, so that must be set before this call.
        this.countryImage.sprite = team.flag;
        strikerName.text = player.info.name;
        age.text = player.info.age.ToString();
        this.hunderds.text = player.info.careerStats.centuries.ToString();
        fifties.text = player.info.careerStats.fifties.ToString();
        strikeRate.text = player.info.careerStats.battingAverage.ToString();
    }

    public void strikersStatGone()
    {


        // Also sets the end flag, so calling it directly ends the scene too.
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
        // Each style sets a field of view and a pose. Styles 1 to 10 flip x and yaw by handedness,
        // e.g. style 4 sits at x -16.9 with yaw -315.05 for a right-hander and at 16.9 with 315.05
        // for a left-hander. Style 0 flips on bowlingSide. Styles 0 to 3 use LookAt, and 4 to 10
        // use fixed Euler angles. Unlisted values change nothing.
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
        // Per-frame drift scaled by deltaTime, independent of frame rate: 0.2 units a second for
        // style 0, 1/12 for 1, 1/8 along z for 2 and 1/18 for 3 to 9. Styles 0 to 3 re-aim each
        // frame. Style 10 has no case and stays where switchCam put it.
        switch (cameraStyle)
        {
            case 0:
                // Pushes the camera further from x = 0 on its current side, e.g. from -5.11 it
                // reaches about -5.71 after 3 seconds.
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
                // Re-aims at the batsman's current position each frame, offset 1.251 up and 0.293
                // sideways, so the shot tracks him.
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
