/*
 * Mirrors one match state onto every stadium scoreboard. Each board adds itself to the static
 * allBoards list on Awake, and setScoreBoard passes the same teams, scores, overs and batting flag
 * to each board's set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StadiumScoreBoard : MonoBehaviour {

	public static List<StadiumScoreBoard> allBoards;

	public Image yourFlag;
	public Text yourName;
	public Text yourScore;
	public Text yourOvers;
	public Text yourPlayer;
	public Text yourPlayerStatus;


	public Image oppFlag;
	public Text oppName;
	public Text oppScore;
	public Text oppOvers;
	public Text oppPlayer;
	public Text oppPlayerStatus;

	// Use this for initialization
	void Awake () {
		if(allBoards==null){
			// Capacity 4 is only an initial size, so more boards still fit.
			allBoards = new List<StadiumScoreBoard>(4);
			allBoards.Add(this);
		}else{
			allBoards.Add(this);
		}
	}

	/// <summary>
	/// Destroying any one board clears and nulls the whole list, so other live boards are dropped
	/// until a new board's Awake starts a fresh list.
	/// </summary>
	void OnDestroy(){
		if(allBoards!=null){
			allBoards.Clear();
			allBoards = null;
		}
	}
	
	public void set(Team yourTeam, Team oppTeam, string yourScore, string oppScore, string yourOvers, string oppOvers, bool isBatting){
		yourFlag.sprite = yourTeam.flag;
		yourName.text = yourTeam.teamName;

		oppName.text = oppTeam.teamName;
		oppFlag.sprite = oppTeam.flag;

		this.yourScore.text = yourScore;
		this.oppScore.text = oppScore;
		
		this.yourOvers.text = yourOvers;
		this.oppOvers.text = oppOvers;

		// When isBatting is true, your side is labelled BATSMAN and the other side BOWLER. A null
		// current player leaves the previous name in place.
		if(isBatting){
			yourPlayerStatus.text = "BATSMAN";
			oppPlayerStatus.text = "BOWLER";

			if(yourTeam.currentBatsman!=null){
			yourPlayer.text = yourTeam.currentBatsman.info.name;
			}

			if(oppTeam.currentBowler!=null){
			oppPlayer.text = oppTeam.currentBowler.info.name;
			}
		}else{
			yourPlayerStatus.text = "BOWLER";
			oppPlayerStatus.text = "BATSMAN";

			if(yourTeam.currentBowler!=null){
			yourPlayer.text = yourTeam.currentBowler.info.name;
			}

			if(oppTeam.currentBatsman!=null){
			oppPlayer.text = oppTeam.currentBatsman.info.name;
			}
		}
	}

	public static void setScoreBoard(Team yourTeam, Team oppTeam, string yourScore, string oppScore, string yourOvers, string oppOvers, bool isBatting){
		foreach(StadiumScoreBoard stdb in allBoards){
			stdb.set(yourTeam, oppTeam, yourScore, oppScore, yourOvers, oppOvers, isBatting);
		}
	}
}
