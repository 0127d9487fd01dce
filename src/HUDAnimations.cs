/*
 * Starts the HUD animation by setting the shared LoadGameScenes animator's gameAnimCount to 13.
 * There is no per-frame work, and ending only marks the scene as shown.
 */
using UnityEngine;

public class HUDAnimations : CutScene
{

	public static HUDAnimations instance;
	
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
		LoadGameScenes.instance.myanimator.GetComponent<Animator> ().SetInteger ("gameAnimCount", 13);
		MyDebug.log ("StartTargetCutScene", this);
	}
	
	public override void UpdateCutScene ()
	{
	}
	
	public override void EndCutScene ()
	{
		MyDebug.log ("EndTargetCutScene", this);
		hasShownCutScene = true;
	}

	

}
