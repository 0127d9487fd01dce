/*
 * Shows runner stats through LoadGameScenes under this scene's own camera. UpdateCutScene is
 * empty, so no code here sets cutSceneEnded. EndCutScene sets the shared animator's gameAnimCount
 * to 11 and releases the camera.
 */
using UnityEngine;

public class CurrentRunnerStatsCutScene : CutScene
{

	public static CurrentRunnerStatsCutScene instance;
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
		LoadGameScenes.instance.loadRunnerstats ();
	}
	
	public override void UpdateCutScene ()
	{
		
	}
	
	public override void EndCutScene ()
	{
		LoadGameScenes.instance.myanimator.GetComponent<Animator> ().SetInteger ("gameAnimCount", 11);
		CamManager.cm.deactivateCutSceneCam (cam);
		MyDebug.log ("EndTargetCutScene", this);
		hasShownCutScene = true;
	}	
}
