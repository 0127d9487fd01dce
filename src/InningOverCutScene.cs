/*
 * Displays the innings summary on start. UpdateCutScene does nothing, so EndCutSceneFromOutside is
 * the way this class sets cutSceneEnded. EndCutScene marks the scene as shown and calls
 * GaRef.o.PlayingScreen.
 */
using UnityEngine;

public class InningOverCutScene : CutScene
{
	public static InningOverCutScene instance;
	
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
		MyDebug.log ("<color=red> StartInningOverCutScene" , this);
		InningSummary.instance.showInningSummary ();
	}
	
	public override void UpdateCutScene ()
	{
	}
	
	public override void EndCutScene ()
	{
		MyDebug.log ("EndInningOverCutScene", this);
		hasShownCutScene = true;
		GaRef.o.PlayingScreen ();
	}

	public void EndCutSceneFromOutside()
	{
		cutSceneEnded = true;
	}

}
