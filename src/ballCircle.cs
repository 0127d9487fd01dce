/*
 * Enables the ball trail and turns this object toward the current main camera while
 * RecordManager.Instance exists and isn't playing, the innings state is "ballHitTravelling_5" and
 * the hit force exceeds 30. Awake publishes the latest instance in the static bc. Update22222
 * holds a fuller path that tints the shared material by ball speed and fades and scales it by
 * camera distance.
 */
using UnityEngine;

public class ballCircle : MonoBehaviour {


    Color c = Color.red;

    public Gradient g;
    public TrailRenderer trailRenderer;

    public Material circleMaterial;
    void Start()
    {
        // Both the colour and the material come from sharedMaterial, so SetColor changes every
        // renderer that uses it.
        c = GetComponent<Renderer> ().sharedMaterial.GetColor ("_Color");
        circleMaterial = GetComponent<Renderer> ().sharedMaterial;
    }
    public Sprite circleSprite;
    public MeshRenderer mr;
    public static ballCircle bc;
    void Awake () {
        bc = this;
    }

    public float startShowing;
    public float fullyVisible;

    public Color cSlow;
    public Color cFast;

    private float distance;
    public float targetSize;

    private Vector3 p1,p2;

    public void Update22222()
    {
        string iss = Match.mmd.currentInnings.inningStates;


        if ((RecordManager.Instance != null)
            && (RecordManager.Instance.isPlaying == false)
            && ((iss == "ballHitTravelling_5") || (iss == "balldelivered_3")))
        {
            trailRenderer.enabled = true;
            transform.LookAt(CamManager.cm.currentMainCamera.transform);
            // The gradient position is the ball speed's place between slowest and fastest,
            // clamped; e.g. 20, 40 and 30 give 0.5.
            c = g.Evaluate (Mathf.Clamp01(Mathf.InverseLerp (BowlingAI.bAI.slowestBallSpeed, BowlingAI.bAI.fastestBallSpeed,
                BallInformationHolder.ballInfo.actualSpeed)));

            distance = Vector3.Distance(CamManager.cm.currentMainCamera.transform.position,transform.position);
            calculateRequiredScale(distance);



            // Alpha is 0 up to startShowing and ramps to 1 at fullyVisible.
            if(distance>startShowing)
            {
                if(distance>fullyVisible)
                {
                    c.a = 1;
                }
                else
                {
                    c.a = Mathf.InverseLerp(startShowing,fullyVisible, distance);
                }
            }
            else
            {
                c.a = 0;
                Debug.Log("Not Visible");
            }





            if(Match.mmd.currentInnings.inningStates=="ballHitTravelling_5")
            {
                transform.localScale = new Vector3(1,1,1)*targetSize;
                c.a = 1;
            }
            else
            {
                transform.localScale = new Vector3(0.2f,0.2f,.2f);
            }
            circleMaterial.SetColor("_Color",c);


        }
        else
        {
            c.a = 0;
            circleMaterial .SetColor ("_Color", c);
            trailRenderer.enabled = false;
        }
    }


    public void Update(){
        string iss = Match.mmd.currentInnings.inningStates;
        if(
			(RecordManager.Instance != null)
			&&(RecordManager.Instance.isPlaying == false)
			&& (iss == "ballHitTravelling_5") 
			&& (BallInformationHolder.ballInfo.forceMagnitude>30)
		)
        {
			trailRenderer.enabled = true;
			transform.LookAt(CamManager.cm.currentMainCamera.transform);
        }
        else
        {
            trailRenderer.enabled = false;
        }

    }

    /// <summary>
    /// Returns the world length spanning 5% of the viewport height at that depth, so a circle
    /// scaled by it keeps a constant on-screen size.
    /// </summary>
    float calculateRequiredScale(float distance)
    {
        Camera currentCam = CamManager.cm.currentMainCamera;
        p1 = currentCam.ViewportToWorldPoint(new Vector3(0, 0, distance));
        p2 = currentCam.ViewportToWorldPoint(new Vector3(0, 0.05f, distance));

        targetSize = Vector3.Distance(p1,p2);

        return targetSize;
    }

}
