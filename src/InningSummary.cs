/*
 * Shows the summary panel between innings. showInningSummary fills the first innings' batting side
 * with its score and its top three batsmen and bowlers, leaves the other side mostly blank, writes
 * the runs needed and plays the panel's Comming animation. nextButton plays Going and ends the
 * innings-over cut scene from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class InningSummary : MonoBehaviour {

	public static InningSummary instance;
	public GameObject screenPanel;
	public Sprite notWonBgBar;
	public Color notWonColor;
	public Text matchSummary;
	public Text upperMessage;
	public Image yourFlag;
	public Text yourName;
	public Text yourTeamScore;
	public Text yourOvers;
	public Image[] yourBgBar;
	public Text[] batsmanYour;
	public Text[] batsmanYourScore;
	public Text[] bowlerYour;
	public Text[] bowlerYourScore;
	public Image oppFlag;
	public Text oppName;
	public Text oppTeamScore;
	public Text oppOvers;
	public Image[] oppBgBar;
	public Text[] batsmanOpp;
	public Text[] batsmanOppScore;
	public Text[] bowlerOpp;
	public Text[] bowlerOppScore;		 

	public void Awake() {
		instance = this;
		// Hidden from the start; showInningSummary turns it on.
		screenPanel.SetActive(false);
	}
	public void showInningSummary () {
		int score			= Match.mmd.firstInnings.overManager.totalRuns;
		// When the user batted first they defend the total; otherwise they need one run more, so
		// 150 on the board becomes 151.
		string displayMessage = (Match.mmd.userBatsFirst) ? 
			("YOU NEED TO DEFEND A TOTAL OF " + (Match.mmd.firstInnings.overManager.totalRuns)  + " RUNS TO WIN ")
			:
				(" YOU NEED " + (Match.mmd.firstInnings.overManager.totalRuns + 1) + " RUNS TO WIN ");
		foreach (Image i in yourBgBar) {
			i.sprite = notWonBgBar;
		}
		
		foreach (Image i in oppBgBar) {
			i.sprite = notWonBgBar;
		}

		screenPanel.SetActive(true);

        yourFlag.sprite 		= Match.mmd.firstInnings.battingTeam.flag;
		yourName.text 			= Match.mmd.firstInnings.battingTeam.teamName;
		yourTeamScore.text 		= Match.mmd.firstInnings.overManager.totalRuns.ToString();
		yourOvers.text 			= Match.mmd.noOfOvers.ToString() + " Overs";
		Player[] sortedBatsmans = Match.mmd.firstInnings.battingTeam.getFirstNSortedBatsman(3);
		Player[] bestbowlers 	= Match.mmd.firstInnings.bowlingTeam.getFirstNSortedBowler(3);
		
		for (int i = 0; i < 3; ++i) {
			batsmanYour[i].text 		= sortedBatsmans[i].info.name;
			batsmanYourScore[i].text 	= sortedBatsmans[i].runsScored.ToString();
			batsmanYour[i].color 		= notWonColor;
			batsmanYourScore[i].color 	= notWonColor;
			bowlerYour[i].color			= notWonColor;
			bowlerYourScore[i].color	= notWonColor;

			if(Match.mmd.gameMode.mode == Mode.FULLGAME) {
				bowlerYour[i].text			= bestbowlers[i].info.name;
				bowlerYourScore[i].text		= bestbowlers[i].runsGiven.ToString();
			}
			else if(Match.mmd.gameMode.mode == Mode.CHASETARGET) {
				// In chase target mode the bowler rows come from entries 10, 9 and 8 of the sorted
				// list, and their figures come from the target: 30%, 20% and 10%, so a target of
				// 200 shows 60, 40 and 20.
				bowlerYour[i].text			= bestbowlers[10-i].info.name;
				bowlerYourScore[i].text		= ((int) Mathf.Lerp(0.0f, Match.mmd.target, (3.0f-i)/10)).ToString();
			}
		}
		
		
		oppFlag.sprite = Match.mmd.firstInnings.bowlingTeam.flag;
		oppName.text = Match.mmd.firstInnings.bowlingTeam.teamName;
		oppTeamScore.text = string.Empty;
		oppOvers.text = Match.mmd.noOfOvers.ToString() + " Overs";
		for (int i = 0; i < 3; ++i) {
			bowlerOpp[i].color			= notWonColor;
			bowlerOppScore[i].color		= notWonColor;
			batsmanOpp[i].color 		= notWonColor;
			batsmanOppScore[i].color 	= notWonColor;

			if(Match.mmd.gameMode.mode == Mode.FULLGAME) {
				batsmanOpp[i].text			= " yet to play ";
				batsmanOppScore[i].text		= string.Empty;
			}
			else if(Match.mmd.gameMode.mode == Mode.CHASETARGET) {
				batsmanOpp[i].text			= string.Empty;
				batsmanOppScore[i].text		= string.Empty;
			}
			bowlerOpp[i].text			= string.Empty;
			bowlerOppScore[i].text		= string.Empty;
		}
		
		// In every mode, the first opponent row ends up reading yet to play.
		batsmanOpp[0].text = " yet to play ";
		
		
		matchSummary.text = displayMessage;
		upperMessage.text =  Match.mmd.yourTeam.fullName + " VS " + Match.mmd.opponentTeam.fullName;
		GetComponent<Animator>().SetTrigger("Comming");
		MyDebug.log("Comming: InningSummary");

	}
	
	public void hideInningSummary () {
		GetComponent<Animator>().SetTrigger("Going");
	}
	
	public void nextButton () {
		hideInningSummary();
		InningOverCutScene.instance.EndCutSceneFromOutside();
	}
}
