/*
 * Shows the toss screen through its own cut-scene camera: StartCutScene resets Toss_Controller and
 * fires Comming, while EndCutScene fires Going and releases the camera.
 */
using UnityEngine;

public class TossCutScene : CutScene {
	public static TossCutScene instance;
	public GameObject cam;
	public GameObject tossScreen;
	public Animator showAnim;

	void  Awake()
	{

		instance = this;

	}
	void  Start() {
		cutSceneEnded = false;
		canFinishCutScene= false;

	}
	public override void StartCutScene () {
		cutSceneEnded = false;
		CamManager.cm.activateCutSceneCam (cam);
		MyDebug.log ("<color=red> StartTossCutScene", this);
		Toss_Controller.instance.reset ();
		tossScreen.SetActive (true);
		showAnim.SetTrigger ("Comming");

	}
	/// <summary>
	/// Empty, so nothing in this class sets cutSceneEnded to true.
	/// </summary>
	public override void UpdateCutScene () {
	}
	public override void EndCutScene () {
		showAnim.SetTrigger ("Going");
		CamManager.cm.deactivateCutSceneCam (cam);
		MyDebug.log ("EndTossCutScene", this);
		hasShownCutScene = true;
	}




}
