/*
 * Fills the batting sheet rows with the name, out status, runs and balls faced of each player in
 * the current innings' batting team, row i showing roster player i.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattingSheetDataAssignment : MonoBehaviour {

	public  ShowBattingSheet[] battingSheet;
	public static BattingSheetDataAssignment instance;

	void Awake()
	{
		instance = this;
	}

	public void assignPlayerInfo(){
		MyDebug.log ("assignPlayerInfo");
		// battingSheet and rosterPlayers must each hold at least as many entries as
		// rosterPlayerInfos, or the indexing throws.
		for (int i = 0; i < Match.mmd.currentInnings.battingTeam.rosterPlayerInfos.Length; i++) {
			battingSheet [i].palName.text = "" + Match.mmd.currentInnings.battingTeam.rosterPlayerInfos[i].name;
			if (Match.mmd.currentInnings.battingTeam.rosterPlayers [i].isOut) {
				battingSheet [i].palStatus.text = "Out";
			} else {
				battingSheet [i].palStatus.text = "Not Out";
			}
			battingSheet [i].palRuns.text = "" + Match.mmd.currentInnings.battingTeam.rosterPlayers [i].runsScored;
			battingSheet [i].palBalls.text = "" + Match.mmd.currentInnings.battingTeam.rosterPlayers [i].ballsFaced;
		}
	}

}
