/*
 * Shows partnership stats by handing the work to LoadGameScenes. StartCutScene sets its
 * partnershipScreen flag and loads the stats, each frame runs its Update2, and EndCutScene sets
 * the shared animator's gameAnimCount to 11.
 */
using UnityEngine;

public class CurrentPartnerShipStatsCutscene : CutScene
{

	public static CurrentPartnerShipStatsCutscene instance;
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
		LoadGameScenes.instance.partnershipScreen = true;
		MyDebug.log ("StartCurrentPartnerShipStatsCutscene", this);
		LoadGameScenes.instance.loadPartnershipStats ();
	}

	public override void UpdateCutScene ()
	{
		LoadGameScenes.instance.Update2 ();
	}
	
	public override void EndCutScene ()
	{
		LoadGameScenes.instance.myanimator.GetComponent<Animator> ().SetInteger ("gameAnimCount", 11);
		MyDebug.log ("EndCurrentPartnerShipStatsCutscene", this);
		hasShownCutScene = true;
	}

}
