using UnityEngine;

/// <summary>
/// Shows the tutorial hints while the tutorial is on. It is on while it has been shown fewer than
/// 3 times (Settings turns it off by writing 4 and on again by writing 0); each match that shows it
/// counts once. Hide calls always hide, so a hint never stays up after its step.
/// </summary>
public class TutorialManager : MonoBehaviour {

	public static TutorialManager instance;

	public bool isTutorialActive;

	// Bowling steps: bounce position, then spin or swing, then speed.
	public GameObject bouncePositionSelectionInfo;
	public GameObject spinSwingSelectionInfo;
	public GameObject speedSelectionInfo;

	// Batting steps: move with the strafe buttons, then swipe to play a shot.
	public GameObject batsmanStrafeInfo;
	public GameObject swipeToPlayShotInfo;

	// Radar: tap to zoom, then change the field while zoomed.
	public GameObject radarZoomInfo;
	public GameObject radarChangeInstruction;

	Vector3 bouncePositionWhenShown;

	void Awake () {
		instance = this;
	}

	void Start () {
		isTutorialActive = Prefences.p.timesTutorialShown () < 3;
		if (isTutorialActive) {
			Prefences.p.timesTutorialShown (Prefences.p.timesTutorialShown () + 1);
		}
	}

	public void showBouncePositionSelectionInfo () {
		if (isTutorialActive) {
			bouncePositionSelectionInfo.SetActive (true);
			bouncePositionWhenShown = BounceAt.bt.transform.position;
		}
	}

	/// <summary>
	/// Called every frame while the bowler picks the bounce; once the marker has been dragged, the
	/// bounce hint gives way to the spin or swing hint.
	/// </summary>
	public void updateBouncePosition () {
		if (bouncePositionSelectionInfo.activeSelf && BounceAt.bt.transform.position != bouncePositionWhenShown) {
			bouncePositionSelectionInfo.SetActive (false);
			spinSwingSelectionInfo.SetActive (true);
		}
	}

	public void hideSpinSwingSelectionInfo () {
		bouncePositionSelectionInfo.SetActive (false);
		spinSwingSelectionInfo.SetActive (false);
	}

	public void showSpeedSelectionInfo () {
		if (isTutorialActive) {
			speedSelectionInfo.SetActive (true);
		}
	}

	/// <summary>
	/// BowlingUser pauses the game (time scale 0) while the speed hint shows; play resumes at 0.9,
	/// the game's running time scale.
	/// </summary>
	public void hideSpeedSelectionInfo () {
		if (speedSelectionInfo.activeSelf && Time.timeScale == 0) {
			Time.timeScale = 0.9f;
		}
		speedSelectionInfo.SetActive (false);
	}

	public void showBatsmanStrafeInfo () {
		if (isTutorialActive) {
			batsmanStrafeInfo.SetActive (true);
		}
	}

	public void hideBatsmanStrafeInfo () {
		batsmanStrafeInfo.SetActive (false);
	}

	public void strafeButtonPressed () {
		batsmanStrafeInfo.SetActive (false);
	}

	/// <summary>
	/// Called every frame while the ball travels to the batsman; the swipe hint shows until this
	/// ball has been swiped at.
	/// </summary>
	public void ballTravellingOnPitch () {
		if (isTutorialActive && !BallInformationHolder.ballInfo.ballchar.userSwipeAccepted) {
			swipeToPlayShotInfo.SetActive (true);
		}
	}

	public void hideSwipeToPlayShot () {
		swipeToPlayShotInfo.SetActive (false);
	}

	public void showRadarZoomInfo () {
		if (isTutorialActive) {
			radarZoomInfo.SetActive (true);
		}
	}

	public void hideRadarZoomInfo () {
		radarZoomInfo.SetActive (false);
	}

	public void showRadarChangeInstruction () {
		if (isTutorialActive) {
			radarChangeInstruction.SetActive (true);
		}
	}

	public void hideRadarChangeInstruction () {
		radarChangeInstruction.SetActive (false);
	}
}
