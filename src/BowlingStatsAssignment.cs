/*
 * Fills one bowling-sheet row per bowling-team roster player with name, overs, runs conceded and
 * wickets. Names come from rosterPlayerInfos and figures from rosterPlayers at the same index.
 */
using UnityEngine;
using UnityEngine.UI;


public class BowlingStatsAssignment: MonoBehaviour
{
    public PlayerDisplayEntry[] ballSheet;
    public static BowlingStatsAssignment instance;


    void Awake()
    {
        instance = this;
    }

    public void assignPlayerInfo()
    {      
        // The loop runs over the roster length, so ballSheet needs at least that many entries.
        for(int i=0;i< Match.mmd.currentInnings.bowlingTeam.rosterPlayers.Length;i++)
        {
            // An entry whose name text is not yet bound gets its Awake called here, so its text
            // fields exist before they are written.
            if (!ballSheet[i].palName)
            {
                ballSheet[i].Awake();               
            }
            ballSheet[i].palName.text = "" + Match.mmd.currentInnings.bowlingTeam.rosterPlayerInfos[i].name;
            ballSheet[i].palOvers.text = ""+Match.mmd.currentInnings.bowlingTeam.rosterPlayers[i].oversBowled;
            ballSheet[i].palRunsGiven.text = "" + Match.mmd.currentInnings.bowlingTeam.rosterPlayers[i].runsGiven;
            ballSheet[i].palWicket.text = "" + Match.mmd.currentInnings.bowlingTeam.rosterPlayers[i].wicketsTaken;
        }
    }
}
