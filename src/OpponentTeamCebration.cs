/*
 * Plays a celebration sequence. StartCutScene activates this object, switches to its camera, and
 * plays the attached Animation with the Animator's speed set to 1. UpdateCutScene is empty, so
 * this class never sets cutSceneEnded to true. EndCutScene releases the camera.
 */
using UnityEngine;

public class OpponentTeamCebration : CutScene
{
	public static OpponentTeamCebration instance;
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

	void playPalInCamera ()
	{
		GetComponent<Animator> ().speed = 1;
		GetComponent<Animation> ().Play ();
	}

	public override void StartCutScene ()
	{
		cutSceneEnded = false;
		gameObject.SetActive (true);
		CamManager.cm.activateCutSceneCam (cam);
		MyDebug.log ("StartStadiumCutScene", this);
		playPalInCamera ();
	}
	
	public override void UpdateCutScene ()
	{
		
	}
	
	public override void EndCutScene ()
	{
		CamManager.cm.deactivateCutSceneCam (cam);
		MyDebug.log ("EndSWalkinCutScene", this);
		hasShownCutScene = true;
	}

}
