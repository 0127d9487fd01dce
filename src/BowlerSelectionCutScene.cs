/*
 * Cut scene that opens the bowler selection card for the current innings and passes itself to the
 * card. Start clears both end flags, and ending only logs and marks the scene shown.
 */
using UnityEngine;

public class BowlerSelectionCutScene : CutScene {

	public	static	BowlerSelectionCutScene	instance;
	public	GameObject					cam;		

	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void  Start () 
	{
		cutSceneEnded=false;
		canFinishCutScene=false;
	}
	
	public override void  StartCutScene ()
	{
		cutSceneEnded=false;
        MyDebug.log("StartBowlerSelectionCutScene",this);
   
        BowlerSelectionCard.bosc.show(Match.mmd.currentInnings,this);
    }

	public override void UpdateCutScene()
	{

	}
	
	public override void  EndCutScene ()
	{
        MyDebug.log("EndBowlerSelectionCutScene", this);
        hasShownCutScene = true;	

	}



}
