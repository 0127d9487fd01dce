using UnityEngine;

/// <summary>
/// Moves a follow camera toward a point derived from the ball position; the is*Cam flags pick the
/// formula, first true flag wins.
/// </summary>
public class CamMover : MonoBehaviour 
{
	public Transform target;

	[HideInInspector]
	public Vector3 axis;
	
	public float translationSmoothing = 2f;
	public float rotationSmoothing = 5f;

	public bool isLeftCam;
	public bool isRightCam;
	public bool isForwardLeftCam;
	public bool isForwardRightCam;
	public bool isBackRightCam;
	public bool isBackLeftCam;

	Vector3 beginPos;
	Vector3 t;

	Vector3 p1;
	Vector3 p2;

	void Awake()
	{
		beginPos = transform.position;
	}
	void Start () 
	{
		target = BallInformationHolder.ballInfo.transform;
		beginPos = transform.position;
	}

	void Update () 
	{
		if(target == null)
			return;
		// Adjusts the field of view every frame before moving; its return value is unused here.
		calculateRequiredScale();

		if(isLeftCam)
		{
			UpdateLeftCam();
		}
		else if(isRightCam)
		{
			UpdateRightCam();
		}
		else if(isForwardRightCam)
		{
			UpdateForwardRightCam();
		}
		else if(isForwardLeftCam)
		{
			UpdateForwardLeftCam();
		}
		else if(isBackRightCam)
		{
			UpdateBackRightCam();
		}
		else if(isBackLeftCam)
		{
			UpdateBackLeftCam();
		}
	}
	/// <summary>
	/// Measures world height of the bottom 5% of the viewport at the ball's distance and eases the
	/// FOV toward making that height 0.72. Example: size 1.44 at FOV 60 targets 30, reached
	/// gradually at rate deltaTime*3.
	/// </summary>
	private float calculateRequiredScale()
	{
		Camera cam = GetComponentInChildren<Camera>();
		if(target == null)
			return 0f;
		// calculate the distance between the target and the camera. Then use viewport to world point to find out the corners 
		// of the camera view port and use it to calculate the new fov.
		float distance = Vector3.Distance(transform.position, target.position);
		p1 = cam.ViewportToWorldPoint(new Vector3(0, 0, distance));
		p2 = cam.ViewportToWorldPoint(new Vector3(0, 0.05f, distance));
		float size = Vector3.Distance(p1, p2);

		//calculate the required fov
		cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, cam.fieldOfView*0.72f/size, Time.deltaTime * 3);

		return size;
	}
	private void UpdateRightCam()
	{
		t = target.position;
		// The camera x never drops below its start x and moves at half the ball's x beyond it;
		// ball x 40 with start 10 gives 20.
		t.x = t.x/2 > beginPos.x? t.x/2 : beginPos.x; // this line prevents the cam from following the target beyond a certain point
		t.y = t.y/4 > beginPos.y? t.y/4 : beginPos.y;// this line prevents the cam from following the target beyond a certain point
		t.z = beginPos.z + t.z/1.3f;
		transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);

		transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * rotationSmoothing);	
	}
	private void UpdateLeftCam()
	{
		// Left variants mirror the right formulas: work with absolute x and negate at the end, so
		// the camera stays on the negative-x side.
		beginPos.x = Mathf.Abs(beginPos.x);
		t = target.position;
		t.x = Mathf.Abs(t.x);
		t.x = t.x/2 > beginPos.x? t.x/2 : beginPos.x; // this line prevents the cam from following the target beyond a certain point
		t.y = t.y/4 > beginPos.y? t.y/4 : beginPos.y;// this line prevents the cam from following the target beyond a certain point
		t.z = beginPos.z + t.z/1.3f;
		t.x = -t.x;
		transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);

		transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * rotationSmoothing);	
	}
	private void UpdateForwardRightCam()
	{		
		t = target.position;
		// The forward cameras follow 60% of the ball's x plus the start offset, and only a quarter
		// of its z.
		t.x = t.x*0.6f + beginPos.x;
		t.y = t.y/4 > beginPos.y? t.y/4 : beginPos.y;// this line prevents the cam from following the target beyond a certain point
		t.z = beginPos.z + t.z/4f;
		transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);

		transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * rotationSmoothing);	
	}
	private void UpdateForwardLeftCam()
	{		
		beginPos.x = Mathf.Abs(beginPos.x);

		t = target.position;
		t.x = Mathf.Abs(t.x);
		t.x = t.x*0.6f + beginPos.x;
		t.y = t.y/4 > beginPos.y? t.y/4 : beginPos.y;// this line prevents the cam from following the target beyond a certain point
		t.z = beginPos.z + t.z/4f;
		t.x = -t.x;
		transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);

		transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * rotationSmoothing);	
	}
	private void UpdateBackRightCam()
	{
		t = target.position;
		t.x = beginPos.x + t.x/3f;
		t.y = t.y/4 > beginPos.y? t.y/4 : beginPos.y;// this line prevents the cam from following the target beyond a certain point
		t.z = beginPos.z + t.z/3f;
		transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);

		transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * rotationSmoothing);	
	}
	private void UpdateBackLeftCam()
	{
		beginPos.x = Mathf.Abs(beginPos.x);

		t = target.position;
		t.x = Mathf.Abs(t.x);
		// The threshold tests half the ball's x but then uses x/1.4, so once past the start the
		// camera jumps to the larger fraction.
		t.x = t.x/2 > beginPos.x? t.x/1.4f : beginPos.x;
		t.y = t.y/4 > beginPos.y? t.y/4 : beginPos.y;// this line prevents the cam from following the target beyond a certain point
		t.z = beginPos.z + t.z/3f;
		t.x = -t.x;
		transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);

		transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(target.position - transform.position), Time.deltaTime * rotationSmoothing);	
	}
	/// <summary>
	/// Smoothing of 1/deltaTime makes the Lerp and Slerp factor 1 for one Update, snapping the
	/// camera onto its target when enabled before restoring the smoothing values.
	/// </summary>
	public void OnEnable()
	{
		target = BallInformationHolder.ballInfo.transform;
		float tempTranslationSmoothing = translationSmoothing;
		float tempRotationSmoothing = rotationSmoothing;
		translationSmoothing = (1) / Time.deltaTime;
		rotationSmoothing = (1) / Time.deltaTime;
		
		this.Update();
		translationSmoothing = tempTranslationSmoothing;
		rotationSmoothing = tempRotationSmoothing;
	}
}
