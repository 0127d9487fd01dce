/*
 * Cut scene that shows the bowling scorecard for the current innings, passing itself and null to
 * the card. Start clears the end flags, and ending logs and marks the scene shown.
 */
using UnityEngine;

public class BowlingScorecardCutScene : CutScene {

	public	static	BowlingScorecardCutScene	instance;
	public    GameObject      cam;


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
        MyDebug.log("StartBowlingScorecardCutScene",this);
        BowlingScoreCard.bosc.show(Match.mmd.currentInnings, this,null);
    }

	public override void UpdateCutScene()
	{

	}
	
	 public override void  EndCutScene ()
	{
        MyDebug.log("EndTargetCutScene", this);
        hasShownCutScene = true;
	}
}
