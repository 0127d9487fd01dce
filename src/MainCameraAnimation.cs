/*
 * Drives the match camera each frame from the current innings state string. While the bowler
 * waits, it snaps to the sFastT or normalT pose and sets a fixed zoom. During the run-up it turns
 * the Animator off and slowly zooms and turns toward the batting wicket. Once the ball is hit or
 * returning, it waits out holdTime and then follows the ball unless the ball is inside
 * dontMoveWithinTheRect. The AI-bowling and other branches differ only in how the ball position is
 * read and tested against the rect.
 */
using UnityEngine;
using System.Collections;

public class MainCameraAnimation : MonoBehaviour
{
		public float HaltDuration;
		public Animator camAnimator;
		public static MainCameraAnimation instance;
		public float startFocus;
		public Camera camera;
		public float smoothing;
		public Quaternion startRotation;
		public Vector3 startPosition;

		/// <summary>
		/// Start sets these defaults again, so values edited on the component are replaced.
		/// </summary>
		public Vector3 normalStartPosition = new Vector3 (0.0f, 21.4f, -100.5f);
		public Quaternion normalStartRotation = Quaternion.Euler (10.075f, 0.0f, 0.0f);

		public Vector3 sFastStartPosition = new Vector3 (0.0f, 8.9406f, -63.9f);
		public Quaternion sFastStartRotation = Quaternion.Euler (367.5636f, 0.0f, 0.0f);
		
		/// <summary>
		/// Scene transforms whose position and rotation the camera copies while the bowler waits,
		/// chosen by whether the bowler is an SFast bowler.
		/// </summary>
		public Transform normalT, sFastT;

		public bool isPlaying=false;

		public float lerpVariable = 0;

		/// <summary>
		/// Covers x from -2.5 to 2.5 and y from -6 to 14; Start resets it to this value.
		/// </summary>
		public Rect dontMoveWithinTheRect = new Rect (-2.5f, -6, 5, 20);

		public bool isInRectBoundary = false;

		/// <summary>
		/// Set to 0.5 s in the waiting state and counted down before the camera starts following
		/// the hit ball.
		/// </summary>
		public float holdTime = 0;

		void Awake ()
		{
				instance = this;
		}

		// Use this for initialization
		void Start ()
		{
				smoothing = 4;
				dontMoveWithinTheRect = new Rect (-2.5f, -6, 5, 20);
				camAnimator = GetComponent<Animator> ();
				camera = GetComponent<Camera> ();
				startFocus = camera.fieldOfView;
				// Euler x 7.563558 equals sFastStartRotation's 367.5636 less a full turn.
				startRotation = Quaternion.Euler (7.563558f, 0, 0);

				normalStartPosition = new Vector3 (0.0f, 21.4f, -100.5f);
				normalStartRotation = Quaternion.Euler (10.075f, 0.0f, 0.0f);

				sFastStartPosition = new Vector3 (0.0f, 8.9406f, -63.9f);
				sFastStartRotation = Quaternion.Euler (367.5636f, 0.0f, 0.0f);

		}

		/// <summary>
		/// The coroutine's first step is its wait, so isPlaying, set after the coroutine starts,
		/// stays true for HaltDuration seconds.
		/// </summary>
		public void startAnimation ()
		{
				camAnimator.enabled = true;
				StartCoroutine (countdown ());
				isPlaying = true;
		}

		public IEnumerator countdown ()
		{
				yield return new WaitForSeconds (HaltDuration);
				isPlaying = false;
		}
		// Update is called once per frame
		public void Update ()
		{
				if (Match.mmd.currentInnings.isAIBowling) {

						if (Match.mmd.currentInnings.inningStates == "ballHitTravelling_5" || Match.mmd.currentInnings.inningStates == "ballReturningBack_6") {
								
								if (holdTime > 0) {
										holdTime -= Time.deltaTime;
								} else {
				
										Vector3 pos = BallInformationHolder.ballInfo.transform.position;
				
										// Each frame closes a share of the gap to field of view 6,
										// about 3 times deltaTime of it.
										camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, 6, Time.deltaTime * 3);

										// The ball's x and z are tested as rect x and y. With rect
										// x from -2.5 to 2.5, the first test sets the flag up to
										// about x 2.27 and the second clears it beyond 3.125; a
										// ball between those values keeps the flag it had.
										if (dontMoveWithinTheRect.Contains (MyMath.setZ (MyMath.setY (pos, pos.z), 0) * 1.1f))
												isInRectBoundary = true;

										if (!dontMoveWithinTheRect.Contains (MyMath.setZ (MyMath.setY (pos, pos.z), 0) * 0.8f))
												isInRectBoundary = false;

										if (isInRectBoundary) {
												transform.rotation = Quaternion.Slerp (transform.rotation, startRotation, Time.deltaTime * smoothing / 2);
										} else {
												camAnimator.enabled = false;	
												transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation ((pos - transform.position).normalized), Time.deltaTime * smoothing);
										}
				
								}
				
						} else if (Match.mmd.currentInnings.inningStates == "bowlerRuning_2") {

								if (Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isSFastBowler) {
										camAnimator.enabled = false;

										// lerpVariable grows by deltaTime/80 per frame and is used
										// directly as the Lerp and Slerp fraction, so the approach
										// speeds up the longer the run-up lasts. Both Lerp and
										// Slerp clamp the fraction to 0..1.
										lerpVariable += Time.deltaTime / 80;
										camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, 2f, lerpVariable * 0.8f * Time.timeScale);
										transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation ((StdPositions.s.battingWicket.position + Vector3.up * 0.5f - transform.position).normalized), lerpVariable * Time.timeScale);
								} else {
										camAnimator.enabled = false;

										lerpVariable += Time.deltaTime / 80;
										camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, 3f, lerpVariable * Time.timeScale);
										transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation ((StdPositions.s.battingWicket.position + Vector3.up * 0 - transform.position).normalized), lerpVariable * Time.timeScale);
								}
					
						} else if (Match.mmd.currentInnings.inningStates == "bowlerWaiting_1") {

								if (Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isSFastBowler) {
										// A negative start keeps the fraction clamped at 0, so the
										// SFast zoom waits. At deltaTime/80 growth it reaches 0
										// after about 0.0214 × 80 ≈ 1.7 s.
										lerpVariable = -0.021374088f;
										startRotation = sFastStartRotation;
								
										startRotation = sFastT.rotation;

										transform.rotation = sFastT.rotation;

										transform.position = sFastT.position;
								} else {
										lerpVariable = 0;
										startRotation = normalStartRotation;
								
										startRotation = normalT.rotation;

										transform.rotation = normalT.rotation;

										transform.position = normalT.position;
								}

								// startRotation ends as the chosen transform's rotation and is the
								// pose the ball-tracking branch slerps back to.
								transform.rotation = startRotation;
								
								
								camAnimator.enabled = false;
								camera.fieldOfView = 6.9f;
								// Resetting holdTime here gives the 0.5 s pause at the start of
								// the next ball-tracking phase.
								holdTime = 0.5f;
						}
				
				
				
				} else {
								if (Match.mmd.currentInnings.inningStates == "ballHitTravelling_5" || Match.mmd.currentInnings.inningStates == "ballReturningBack_6") {
								
								if (holdTime > 0) {
										holdTime -= Time.deltaTime;
								} else {

										Vector3 pos;

										// Without a ball the origin is used, which lies inside the
										// rect, so the camera eases back to startRotation.
										if ((BallInformationHolder.ballInfo != null)) {

												pos = BallInformationHolder.ballInfo.transform.position;

										} else {

												pos = new Vector3 (0, 0, 0);

										}
				
										camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, 6, Time.deltaTime * 3);
										
										// Unlike the AI branch, this is a plain test with no
										// hysteresis: a ball at x 2.6 is outside and is followed
										// at once.
										if (dontMoveWithinTheRect.Contains (MyMath.setZ (MyMath.setY (pos, pos.z), 0))) {
												transform.rotation = Quaternion.Slerp (transform.rotation, startRotation, Time.deltaTime * smoothing / 2);
										} else {
												camAnimator.enabled = false;
												transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation ((pos - transform.position).normalized), Time.deltaTime * smoothing);
										}
				
								}
								
						} else if (Match.mmd.currentInnings.inningStates == "bowlerRuning_2") {

								if (Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isSFastBowler) {
										camAnimator.enabled = false;
										
										lerpVariable += Time.deltaTime / 80;
										camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, 2f, lerpVariable * 0.8f * Time.timeScale);
										transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation ((StdPositions.s.battingWicket.position + Vector3.up * 0.5f - transform.position).normalized), lerpVariable * Time.timeScale);
								} else {
										camAnimator.enabled = false;
										
										lerpVariable += Time.deltaTime / 80;
										camera.fieldOfView = Mathf.Lerp (camera.fieldOfView, 3f, lerpVariable * Time.timeScale);
										transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation ((StdPositions.s.battingWicket.position + Vector3.up * 0 - transform.position).normalized), lerpVariable * Time.timeScale);
								}
								
						} else if (Match.mmd.currentInnings.inningStates == "bowlerWaiting_1") {

								if (Match.mmd.currentInnings.bowlingTeam.currentBowler.info.ability.isSFastBowler) {
										lerpVariable = -0.021374088f;
										startRotation = sFastStartRotation;
								
										startRotation = sFastT.rotation;

										transform.rotation = sFastT.rotation;

										transform.position = sFastT.position;
								} else {
										lerpVariable = 0;
										startRotation = normalStartRotation;
								
										startRotation = normalT.rotation;

										transform.rotation = normalT.rotation;

										transform.position = normalT.position;
								}

								transform.rotation = startRotation;


								camAnimator.enabled = false;
								camera.fieldOfView = 6.9f;
								holdTime = 0.5f;
						}
				}
		}
}
