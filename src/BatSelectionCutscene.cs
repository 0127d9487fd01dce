/*
 * Runs the batting-squad step of a match. When a human side bats, it shows the squad panel,
 * switches to its own camera and drives the squad-selection loader every frame. When the AI bats,
 * it fills the open batting slot at once and flags itself finished. setPanelGoing plays the
 * panel's exit and then hides it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BatSelectionCutscene : CutScene {

	/// <summary>
	/// Assigned in Awake, so the last instance to wake is the one other code reaches.
	/// </summary>
	public	static	BatSelectionCutscene	instance;
	public Animator animatorBattingSquard;
	public  GameObject					    cam;		
	public Text	instruction;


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

        if (!Match.mmd.currentInnings.isAIBatting)
        {
            cutSceneEnded = false;
            CamManager.cm.activateCutSceneCam (cam);
            MyDebug.log("StartBatSelectionCutscene",this);
			animatorBattingSquard.gameObject.SetActive(true);
			animatorBattingSquard.SetTrigger("Comming");
			LoadGameScenes.instance.loadBattingSquadSelection();
        }

        if (Match.mmd.currentInnings.isAIBatting)
        {
            // For the AI side there is nothing to show, so the scene is flagged ended and shown at
            // once. The next available batsman fills the striker slot first, or the runner slot if
            // the striker is already set.
            cutSceneEnded = true;
			hasShownCutScene=true;
			Team t = Match.mmd.currentInnings.battingTeam;
			if (t.currentBatsman == null) {
					t.assignBatsmanRole (t.getNextAvailableBatsman ());			
			} else if(t.runner==null) {
					t.assignRunnerRole (t.getNextAvailableBatsman ());
			} else{
					MyDebug.logError("none of the batsman or bowler are null,, still bat selection cutscene is called ");
			}

        }



	}

	public override void UpdateCutScene()
	{

        if (!Match.mmd.currentInnings.isAIBatting)
        {
            LoadGameScenes.instance.Update2();
        }

	}
	
	public override void  EndCutScene ()
	{

        if (!Match.mmd.currentInnings.isAIBatting)
        {
            // Only the human branch of StartCutScene activated this camera, so only that branch
            // releases it.
            CamManager.cm.deactivateCutSceneCam(cam);           
        }
        MyDebug.log("EndBatSelectionCutscene", this);
        hasShownCutScene = true;	
		
	}

	public	void	setPanelGoing()
	{
		animatorBattingSquard.SetTrigger("Going");
		// The one-second wait lets the Going animation play before the panel object is turned off.
		StartCoroutine (setInactiveAfter (1f));
	}
	IEnumerator setInactiveAfter(float f)
	{
		yield return new WaitForSeconds (f);
		animatorBattingSquard.gameObject.SetActive(false);
	}

}
