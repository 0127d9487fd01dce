/*
 * Shows the pause screen through LoadGameScenes under this scene's camera and runs
 * LoadGameScenes.Update2 each frame. EndCutScene sets the shared animator's gameAnimCount to 12
 * and releases the camera.
 */
using UnityEngine;

public class PauseCutScene : CutScene
{

	public static PauseCutScene instance;
	public GameObject cam;
	
	void Awake ()
	{
		instance = this;
	}
	
	void Start ()
	{
		cutSceneEnded = false;
		canFinishCutScene = false;
	}
	
	public override void StartCutScene ()
	{
		cutSceneEnded = false;
		CamManager.cm.activateCutSceneCam (cam);
		MyDebug.log ("StartTargetCutScene", this);
		LoadGameScenes.instance.loadpauseScreen ();
	}
	
	public override void UpdateCutScene ()
	{
		LoadGameScenes.instance.Update2 ();
	}
	
	public override void EndCutScene ()
	{
		LoadGameScenes.instance.myanimator.GetComponent<Animator> ().SetInteger ("gameAnimCount", 12);
		CamManager.cm.deactivateCutSceneCam (cam);
		MyDebug.log ("EndTargetCutScene", this);
		hasShownCutScene = true;
	}	

}
