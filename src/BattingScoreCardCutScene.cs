/*
 * Cut scene that shows the batting scorecard for the current innings, passing itself and null to
 * the card. Ending it only logs and marks the scene as shown.
 */
using UnityEngine;

public class BattingScoreCardCutScene : CutScene {

	public	static	BattingScoreCardCutScene	instance;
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
		MyDebug.log("StartBattingScoreCardCutScene",this);
        BattingScorecard.basc.show(Match.mmd.currentInnings, this, null);
    }

	public override void UpdateCutScene()
	{



	}
	
	public override void  EndCutScene ()
	{
        MyDebug.log("EndBattingScoreCardCutScene", this);
        hasShownCutScene = true;	
		
	}
}
