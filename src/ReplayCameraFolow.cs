/*
 * Moves the replay camera according to the innings state stored in the gameStateRecorder Animator,
 * choosing among the five view constants. Each Update decodes the state, picks a view with
 * switchCameraView, then runs that view's per-frame update. switchCameraView acts only when the
 * view changes: it rolls a new random angle, sets the field of view, and in most cases runs one
 * update with smoothing raised to 1 / deltaTime so the camera jumps into place. holdTime keeps the
 * delivery view for 0.6 s after the hit. OnEnable returns the camera to beginPosition and clears
 * lastView.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplayCameraFolow : MonoBehaviour
{
    public const int fielderCaughtShot = 1;
    public const int boundaryHit = 2;
    public const int ballDelivered = 3;
    public const int ballReturningBack = 4;
    public const int boldClosup = 5;

    public Animator gameStateRecorder;
	public Transform target;
	public float interpVelocity;
	public float minDistance;
	public float followDistance;
    public float translationSmoothing = 1.5f;
    public float rotationalSmoothing = 15f;
    public Vector3 offset;
    public Vector3 offRotation;
    private Vector3 targetPos;
    Vector3 t, p;
    BallChar bc;
    public Camera cam;
    float holdTime;
    string state;
    public float randomTo100;
    float boundaryHitSmoothCountdown;
    /// <summary>
    /// -100 matches no view constant, so the first switchCameraView call after enabling always
    /// takes effect.
    /// </summary>
    private int lastView = -100;
    Transform ball;
    public Transform beginPosition;
    public Transform beginRotationPosition;
    bool hasBalled = false;


    void Start()
    {
        target = BallInformationHolder.ballInfo.transform;
        cam = GetComponent<Camera>();
    }

    public void OnEnable()
    {
        hasBalled = false;
        transform.position = beginPosition.position;
        ball = BallInformationHolder.ballInfo.transform;
        lastView = -100;
    }


    void Update()
    {
        if (target != null)
        {
            state = InningStates.getStateFromHash(gameStateRecorder.GetInteger("gameStateInt"));

            if (state == "balldelivered_3" || state == "bowlerRuning_2")
            {
                // Refreshed on every delivery frame, so the countdown in the hit state always
                // starts from 0.6 s.
                holdTime = 0.6f;
                if (BallInformationHolder.ballInfo.ballchar.isWicket && BallInformationHolder.ballInfo.ballchar.outType == OUT_TYPE.BOLD)
                {
                    switchCameraView(boldClosup);
                    boldClosupUpdate();
                }
                else
                {
                    switchCameraView(ballDelivered);
                    ballDeliveredUpdate();
                }

            }
            else if (state == "ballHitTravelling_5")
            {
                // For 0.6 s after the hit the delivery view continues. After that the boundary
                // view takes priority over the fielder view, and if neither applies the camera
                // keeps its last pose.
                if (holdTime > 0f)
                {
                    holdTime -= Time.deltaTime;
                    switchCameraView(ballDelivered);
                    ballDeliveredUpdate();
                }
                else
                {
                    // bc is cached here and read by fielderCaughtShotUpdate and boundaryHitUpdate,
                    // including their first calls from switchCameraView.
                    bc = BallInformationHolder.ballInfo.ballchar;

                    if (bc.reachedBoundary)
                    {
                        switchCameraView(boundaryHit);
                        boundaryHitUpdate();
                    }
                    else if (bc.fieldedBy != null)
                    {
                        switchCameraView(fielderCaughtShot);
                        fielderCaughtShotUpdate();
                    }
                }
            }
            else if (state == "ballReturningBack_6")
            {
                switchCameraView(ballReturningBack);
                ballReturningBackUpdate();
            }

        }

    }

    public void switchCameraView(int view)
    {
        if (lastView == view)
        {
            return;
        }

        // Rolled once per view change, so the fielder view keeps one side angle for the whole
        // shot.
        randomTo100 = Random.Range(0f, 100f);

        switch (view)
        {
            case fielderCaughtShot:
                cam.fieldOfView = 60f;
                var ts = translationSmoothing;
                var rs = rotationalSmoothing;
                // The Lerp and Slerp factors become deltaTime times 1 / deltaTime, which is 1, so
                // this single update snaps the camera to its target. The saved smoothing values
                // are restored straight after.
                translationSmoothing = 1 / Time.deltaTime;
                rotationalSmoothing = 1 / Time.deltaTime;
                fielderCaughtShotUpdate();
                translationSmoothing = ts;
                rotationalSmoothing = rs;

                break;

            case boundaryHit:
                cam.fieldOfView = 60f;
                 ts = translationSmoothing;
                 rs = rotationalSmoothing;
                boundaryHitSmoothCountdown = 4f;
                boundaryHitUpdate();
                translationSmoothing = ts;
                rotationalSmoothing = rs;
                break;

            case ballDelivered:
                cam.fieldOfView = 30f;
                ts = translationSmoothing;
                 rs = rotationalSmoothing;
                translationSmoothing = 1 / Time.deltaTime;
                rotationalSmoothing = 3 / Time.deltaTime;
                ballDeliveredUpdate();
                translationSmoothing = ts;
                rotationalSmoothing = rs;
                break;

            case ballReturningBack:
                cam.fieldOfView = 60f;
                ts = translationSmoothing;
                rs = rotationalSmoothing;
                translationSmoothing = 1 / Time.deltaTime;
                rotationalSmoothing = 1 / Time.deltaTime;
                ballReturningBackUpdate();
                translationSmoothing = ts;
                rotationalSmoothing = rs;
                break;


            case boldClosup:
                cam.fieldOfView = 60f;
                boldClosupUpdate();
                break;
        }

        lastView = view;
    }

    void fielderCaughtShotUpdate()
    {
        t = BallInformationHolder.ballInfo.transform.position;
        p = bc.fieldedAt;
        p.y = 0f;
        // The fielding position is flattened to the ground and turned by randomTo100 * 0.7
        // degrees, up to 70, with the sign following fieldedAt.x; randomTo100 of 50 turns it 35
        // degrees. The result is normalised, and the target sits 10 units along it from the ball
        // at height 3.
        p = Quaternion.Euler(0, bc.fieldedAt.x > 0 ? randomTo100 * 0.7f : -randomTo100 * 0.7f, 0) * p;
        p = p.normalized;
        t.y = 3f;
        t += p * 10;

        transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(BallInformationHolder.ballInfo.transform.position - transform.position), Time.deltaTime * rotationalSmoothing);
    }

    void boundaryHitUpdate()
    {
        // The countdown starts at 4 in switchCameraView and drops by 6 per second with no lower
        // bound. The z target, half the ball's z minus the countdown, therefore slides forward
        // steadily.
        boundaryHitSmoothCountdown -= Time.deltaTime * 6f;
        t = BallInformationHolder.ballInfo.transform.position;
        p = bc.fieldedAt;
        p.y = 0f;
        // The fielding direction is turned 90 degrees about the vertical, placing the camera 12
        // units to the side of a point at half the ball's x and z, at height 5.
        p = Quaternion.Euler(0, bc.fieldedAt.x > 0 ? 90 : -90, 0) * p;
        p = p.normalized;
        t.x /= 2f;
        t.z = t.z / 2f - boundaryHitSmoothCountdown;
        t.y = 5f;
        t += p * 12;

        transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(BallInformationHolder.ballInfo.transform.position - transform.position), Time.deltaTime * rotationalSmoothing);
    }
    void ballDeliveredUpdate()
    {
        Vector3 p;
        // Beyond 30 units from the origin, balledFrom decides the side instead of the ball. Only
        // the sign of p.x is used, to set the camera 1 unit left or right.
        if (BallInformationHolder.ballInfo.transform.position.magnitude>30)
        {
            p = BallInformationHolder.ballInfo.ballchar.balledFrom;
        }
        else
        {
            p = BallInformationHolder.ballInfo.transform.position;
        }

        if (state == "balldelivered_3" || state == "ballHitTravelling_5")
        {
            // During delivery and just after the hit, the camera eases toward a point 7 units
            // behind the batting wicket along -z, 1.65 up, at x of plus or minus 1. In other
            // states it rides beside the bowler's animator.
            transform.position = Vector3.Lerp(transform.position, MyMath.setX(MyMath.setY((StdPositions.s.battingWicket.position - Vector3.forward * 7), 1.65f), p.x > 0 ? 1f : -1f), Time.deltaTime * 4f);
        }
        else
        {
            transform.position = BallInformationHolder.ballInfo.ballchar.bowler.animator.transform.position + new Vector3(p.x > 0 ? 1f : -1f, 2f, -2.5f);
        }

        // Always aims 1 unit above the batting crease, whichever placement branch ran.
        transform.LookAt(StdPositions.s.battingCrease.position + Vector3.up * 1);
    }

    void ballReturningBackUpdate()
    {
        t = BallInformationHolder.ballInfo.ballchar.fieldedAt;
        // Fixed pose on the side opposite the fielding position: fielded at positive x gives x of
        // -1.883 and a negative yaw, and the opposite side mirrors both.
        t.x = t.x > 0 ? -1.883f : 1.883f;
        t.z = 13.289f;
        t.y = 1.249f;

        Vector3 rot = new Vector3(12.45316f, t.x < 0 ? -218.9935f : 218.9935f, 0f);

        transform.position = Vector3.Lerp(transform.position, t, Time.deltaTime * translationSmoothing);
        transform.rotation = Quaternion.Euler(rot);
    }

    void boldClosupUpdate()
    {
        // Fixed close-up pose, mirrored on x and yaw according to the current batsman's
        // handedness.
        if (Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
        {
            transform.position = new Vector3(-2.184f, 1.16f, 8.248f);
            transform.rotation = Quaternion.Euler(new Vector3(8.324188f, -317.8804f, 0f));
        }
        else
        {
            transform.position = new Vector3(2.184f, 1.16f, 8.248f);
            transform.rotation = Quaternion.Euler(new Vector3(8.324188f, 317.8804f, 0f));
        }
    }

    void ballFollow()
    {
        transform.position = Vector3.Lerp(transform.position, Vector3.Lerp(transform.position, BallInformationHolder.ballInfo.transform.position, 0.95f), Time.deltaTime);
        transform.LookAt(BallInformationHolder.ballInfo.transform.position);
    }

	/// <summary>
	/// Sets offRotation from the target's side and height: negative x gives yaw -90 and positive x
	/// gives 90, with pitch -25 at height 8 or more and 20 below that. At x exactly 0, offRotation
	/// is left unchanged.
	/// </summary>
	public void setCamAngle(){
		if (target.transform.position.x < 0) {
			if(target.transform.position.y >= 8f){
				offRotation = new Vector3 (-25f, -90f, 0f);
			} if(target.transform.position.y < 8f){
				offRotation = new Vector3 (20f, -90f, 0f);
			}
		}

		if (target.transform.position.x > 0) {
			if(target.transform.position.y >= 8f){
				offRotation = new Vector3 (-25f, 90f, 0f);
			} if(target.transform.position.y < 8f){
				offRotation = new Vector3 (20f, 90f, 0f);
			}
		}
	}
}
