/*
 * Collects strafe button presses into moveToInt for BatsmanInputProcessor to apply. It shows or
 * hides both strafe buttons together with the tutorial's strafe hints.
 */
using UnityEngine;

public class BatsmanMoveControlPannel : MonoBehaviour {

	public static BatsmanMoveControlPannel bmc; 

	public GameObject strafeLeft;
	public GameObject strafeRight;

	public int moveToInt;
	// Use this for initialization
	void Awake () {
		bmc = this;
	}

	void Start () {
		hideStrafeControls();
	}
	
	public void LeftBtn () {
		//Ground / Center

		if(BattingManager.bm.actual.position.x>-0.75f){
			moveToInt ++;
		}
		TutorialManager.instance.strafeButtonPressed ();
	}

	public void RightBtn () {
		//Leg
		if(BattingManager.bm.actual.position.x<0.75f){
			moveToInt --;
		}
		TutorialManager.instance.strafeButtonPressed ();
	}
	public void hideStrafeControls () {
		strafeLeft.SetActive (false);
		strafeRight.SetActive (false);

		TutorialManager.instance.hideBatsmanStrafeInfo();
	}

	public void showStrafeControls () {
		strafeLeft.SetActive (true);
		strafeRight.SetActive (true);

		TutorialManager.instance.showBatsmanStrafeInfo();
	}

}
