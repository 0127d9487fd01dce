/*
 * Shows two captain models on the menu, one for your team and one for the opponent.
 * menuAnimationInit must run first, since it is the only place p1 and p2 are assigned. It builds
 * both models, sets their free animations and re-fires the trigger one frame later. The
 * showPlayers overloads place the models at the idle anchors, and hidePlayers moves them away and
 * cancels a pending delayed show.
 */
using UnityEngine;
using System.Collections;

public class MenuAnimation : MonoBehaviour {
	public GameObject mainMenuScreen,SettingScreen;
	public float flagCounter;
	public int lightcounter = 0;
	public static MenuAnimation instance;
	private Player p1;
	private Player p2;

	public GameObject idle1;
	public GameObject idle2;

	private bool _ShowPlayers;

	private int countryIndex;

	/***********************/
	void Start () {
		instance = this;
		// -1 equals SleepTimeout.NeverSleep, so the screen stays on while this object runs.
		Screen.sleepTimeout = -1;
		lightcounter = 0;
	}

	
	public void menuAnimationInit(int yourTeamIndex, int oppTeamIndex){  
		p1 = PlayerGOholder.pp.getPlayer();
		p2 = PlayerGOholder.pp.getPlayer();
		
		p1.createPlayer( AllModelDefinations.amd.getModelDefination( AllTeamData.atd.allTeams[yourTeamIndex].captainPlayerInfo.modelDefinationPrefabName ) );		
		p1.animator.SetInteger("WalkNumber",6);
		p1.animator.SetTrigger("Play_FreeAnimations");
		p1.playerRenderer.createHighPolyRole("Batsman0");
		p1.animator.SetInteger("WalkNumber",6);
		p1.animator.SetTrigger("Play_FreeAnimations");
		
		// Advances the animator 1.5 seconds in one step, so the pose starts mid-animation, then
		// restores normal playback speed.
		p1.animator.Update(1.5f);
		p1.animator.speed = 1;
		

		p2.createPlayer( AllModelDefinations.amd.getModelDefination( AllTeamData.atd.allTeams[oppTeamIndex].captainPlayerInfo.modelDefinationPrefabName ) );
		p2.animator.SetInteger("WalkNumber",5);
		p2.animator.SetTrigger("Play_FreeAnimations");
		p2.playerRenderer.createHighPolyRole("fielder3");
		p2.animator.SetInteger("WalkNumber",5);
		p2.animator.SetTrigger("Play_FreeAnimations");

		p2.animator.Update(1.5f);
		p2.animator.speed = 1;

		// Re-sends the trigger after one frame, as well as setting it during this frame.
		StartCoroutine(ResetPlayerTriggerInNextFrame());

		p2.playerRenderer.showDemoBallInHand();
		Debug.Log("YYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYY");
	}

	private IEnumerator ResetPlayerTriggerInNextFrame(){
		
		yield return null;

		p1.animator.SetTrigger("Play_FreeAnimations");
		p2.animator.SetTrigger("Play_FreeAnimations");
	}

	public void showPlayers(){
		_ShowPlayers =  true;
		StartCoroutine(_showPlayers());

	}

	/// <summary>
	/// Rebuilds both models for new team indices through playerSwitch and places them at once, with
	/// no 0.3-second delay.
	/// </summary>
	public void showPlayers(int yourTeamIndex, int oppTeamIndex){
		
		p1.transform.position = idle1.transform.position;
		p1.transform.rotation = idle1.transform.rotation;
		playerSwitch(p1 , AllModelDefinations.amd.getModelDefination( AllTeamData.atd.allTeams[yourTeamIndex].captainPlayerInfo.modelDefinationPrefabName ));

		p2.transform.position = idle2.transform.position;
		p2.transform.rotation = idle2.transform.rotation;
		playerSwitch(p2 , AllModelDefinations.amd.getModelDefination( AllTeamData.atd.allTeams[oppTeamIndex].captainPlayerInfo.modelDefinationPrefabName ));
		p2.playerRenderer.showDemoBallInHand();

		
	}

	private IEnumerator _showPlayers(){


		yield return new WaitForSeconds(0.3f);

		// Checked after the delay, so a hidePlayers call within those 0.3 seconds cancels the
		// placement.
		if(_ShowPlayers)
		{
		p1.transform.position = idle1.transform.position;
		p1.transform.rotation = idle1.transform.rotation;

		p2.transform.position = idle2.transform.position;
		p2.transform.rotation = idle2.transform.rotation;
			p2.playerRenderer.showDemoBallInHand();
		}
		
	}

	public void hidePlayers(){

		_ShowPlayers = false;
		// Moves both models 5000 units along world x instead of deactivating them.
		p1.transform.position = Vector3.right * 5000;
		p2.transform.position = Vector3.right * 5000;
		PlayerGOholder.pp.hideDemoBallInHand();
	}

	public void playerSwitch(Player p, ModelDefination md){
		p.createPlayer(md);
		// Passes the renderer's current role back in, so the role chosen in menuAnimationInit
		// survives a model change.
		p.playerRenderer.createHighPolyRole(p.playerRenderer.role);
	}


	/******************/
	public void UpdateMenuAnimation(){
		// The counter runs from 1 to 30 and resets to 0 on the 31st call, so the cycle repeats
		// every 31 calls.
		lightcounter = lightcounter + 1;
		if(lightcounter>0 && lightcounter <= 10){
			
		}else if(lightcounter>10 && lightcounter <=20){

		}else if(lightcounter>20 && lightcounter <=30){

		}else {
			lightcounter = 0;
		}
	}
	/******************/
}
