/*
 * Holds one side of a cricket match: its roster data, runtime Player objects and innings state.
 * Roles are plain strings on each Player ("unAssigned", "Batsman0", "Runner1", "Bowler2",
 * "fielder3", "wicketkeeper4"), and most methods select players by testing them. The constructor
 * sets only the static data, so rosterPlayers and bowlers must be filled before the role methods
 * run. Batting flows through assignDefaultBattingRoles, then updateBatsman per ball; bowling
 * through assignDefaultBowlingRoles, updateBowler per ball and changeToNextBowler between overs;
 * resetAllData clears both.
 */
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

//==========================================================
[RuntimeSerializable(null, true, false)]
[System.Serializable]
public class Team
{
    public string teamName;
    public string fullName;

    /// <summary>
    /// Name lookups search these infos, while role and stats methods search rosterPlayers.
    /// </summary>
    public PlayerInfo[] rosterPlayerInfos;
    public Player[] rosterPlayers;
    public string[] bowlingOrder;
    public Player[] bowlers;
    public Player captain;
    public PlayerInfo captainPlayerInfo;
    /// <summary>
    /// Index into rosterPlayerInfos; the constructor reads captainPlayerInfo from it, so it must be
    /// in range.
    /// </summary>
    public int captainIndex;


    [NonRuntimeSerializedField]
    public Sprite flag;
    public Sprite smallFlag;

    public int rank;
    public int wins;
    public int losses;
    public int matches;

    [System.NonSerialized]
    public Team archRival;



    //BattingImpl
    public int indexPos;//number expriene based on batting position
    public Player previousBatsman;
    public Player currentBatsman;
    public Player runner;
    public Player justCameToPitch;
    Player temp;//used in swapping Batsman

    [System.NonSerialized]
    public Innings battingInnings;
    [System.NonSerialized]
    public Innings bowlingInnings;
    public int wicketsFallen;


    //Bowlingimpl
    public Player currentBowler;
    public Player wicketKeeper;
    /// <summary>
    /// Position in bowlers of the bowler on; getNewSubstituteBowler starts its circular search just
    /// after it.
    /// </summary>
    int currentBowlerIndex;
    public Team()
    {
    }

    public Team(string teamName
                ,string fullName
                ,PlayerInfo[] rosterPlayerInfos
                ,string[] bowlingOrder
                ,Sprite flag
                ,Sprite smallFlag
                ,int captainIndex
                ,int rank
                ,int wins
                ,int losses
                ,int matches)
    {
        this.teamName=teamName;
        this.fullName = fullName;
        this.rosterPlayerInfos=rosterPlayerInfos;
        this.bowlingOrder=bowlingOrder;
        this.flag=flag;
        this.smallFlag = smallFlag;
        this.rank = rank;
        this.wins = wins;
        this.losses = losses;
        this.matches = matches;
        this.captainPlayerInfo=rosterPlayerInfos[captainIndex];
        this.captainIndex = captainIndex;

    }

    public bool hasPlayer(string playerName)
    {
        foreach(PlayerInfo p in rosterPlayerInfos)
        {
            if(p.name==playerName)
            {
                return true;
            }
        }
        return false;
    }
    public bool hasPlayer(Player player)
    {
        foreach (PlayerInfo p in rosterPlayerInfos)
        {
            if (p.name == player.info.name)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// The error log names the team's fullName, not the missing key.
    /// </summary>
    public PlayerInfo getPlayerInfoFromKey(string key)
    {
        foreach(PlayerInfo p in rosterPlayerInfos)
        {
            if(p.keyName==key)
            {
                return p;
            }
        }
        MyDebug.logError("NO Player in Team with name :" + fullName);
        return null;
    }
    /// <summary>
    /// The parameter hides the field, so the error log names the searched player.
    /// </summary>
    public PlayerInfo getPlayerInfoFromFullName(string fullName)
    {
        foreach (PlayerInfo p in rosterPlayerInfos)
        {
            if (p.fullName == fullName)
            {
                return p;
            }
        }
        MyDebug.logError("NO Player in Team with name :" + fullName);
        return null;
    }
    public PlayerInfo getPlayerInfoFromShortName(string shortName)
    {
        foreach (PlayerInfo p in rosterPlayerInfos)
        {
            if (p.name == shortName)
            {
                return p;
            }
        }
        MyDebug.logError("NO Player in Team with name :" + shortName);
        return null;
    }
    //==========================================================
    // Batsman Dependent Method
    ///===========================================
    public PlayerInfo getNextAvailableBatsman()
    {
        // Roster order is the batting order: the first player not yet given a role and not out
        // comes in next.
        foreach(Player p in rosterPlayers)
        {
            if(p.playerRole=="unAssigned" && !p.isOut)
            {
                return p.info;
            }
        }
        MyDebug.logError("should not reach here, no player is available to bat still u are requesting another batting player from team");
        return null;
    }
    public void assignBatsmanRole(PlayerInfo batsmanInfo)
    {
        
        // No break, so with duplicate keys the last match wins; the outgoing batsman's role is not
        // touched.
        for (int i = 0; i < rosterPlayers.Length; i++)
        {
            if (rosterPlayers[i].info.keyName == batsmanInfo.keyName)
            {
                currentBatsman = rosterPlayers[i];
                currentBatsman.playerRole = "Batsman0";
                justCameToPitch = currentBatsman;
            }
        }
  
    }

    public void assignRunnerRole(PlayerInfo runnerInfo)
    {
        for (int i = 0; i < rosterPlayers.Length; i++)
        {
            if (rosterPlayers[i].info.keyName == runnerInfo.keyName)
            {
                runner = rosterPlayers[i];
                runner.playerRole = "Runner1";
                justCameToPitch = runner;
            }
        }

       
    }

    /// <summary>
    /// The log lines dereference the chosen players, so at least two roster players need batting
    /// above -0.1.
    /// </summary>
    public void assignDefaultBattingRoles()
    {
        MyDebug.log("assignDefaultBattingRoles of " + fullName);
        for (int i = 0; i < rosterPlayers.Length; i++)
        {
            rosterPlayers[i].playerRole = "unAssigned";
        }
        for (int i = 0; i < rosterPlayers.Length; i++)
        {
            if (rosterPlayers[i].info.ability.batting > -0.1f)
            {
                currentBatsman = rosterPlayers[i];
                currentBatsman.playerRole = "Batsman0";
                break;
            }
        }
        MyDebug.log("Batsman " + currentBatsman.info.fullName); 
        foreach (Player player in rosterPlayers)
        {
            if (player.info.ability.batting > -0.1f && player!=currentBatsman)
            {
                runner = player ;
                runner.playerRole = "Runner1";
                break;
            }
        }
        MyDebug.log("Runner " + runner.info.fullName);
    }
    public void updateBatsman(BallChar bc)
    {
        currentBatsman.addPlayedBall(bc);
        // Odd runs that were run swap ends: 1 or 3 swap, 2 does not, and a boundary never does.
        if (!bc.isWicket && bc.runScore%2==1&&!bc.reachedBoundary)
        {
            MyDebug.log("RunnerBatsmanExchange");
            temp = currentBatsman;
            currentBatsman = runner;
            runner = temp;
            currentBatsman.playerRole = "Batsman0";
            runner.playerRole = "Runner1";
        }
        if (bc.isWicket)
        {
            wicketsFallen++;
            if (bc.outType == OUT_TYPE.RUNOUT)
            {
                // On a run out the ends swap by the same odd-run rule; bringing in the new batsman
                // is left to assignBatsmanRole.
                if (bc.runScore % 2 == 1)//change order
                {
                    temp = currentBatsman;
                    currentBatsman = runner;
                    runner = temp;
                    currentBatsman.playerRole = "Batsman0";
                    runner.playerRole = "Runner1";
                }
            }
           

        }

    }
    public int getAllRunouts()
    {
        int runOuts=0;
        foreach(Player player in rosterPlayers)
        {
            if(player.isOut )
            {
                if( player.deliveryWhichGotUOut != null&&player.deliveryWhichGotUOut.isWicket)
                {
                    if(player.deliveryWhichGotUOut.outType==OUT_TYPE.RUNOUT)
                    {
                        runOuts++;
                    }
                    
                }
                
            }
        }
        return runOuts;
    }

    /// <summary>
    /// One shared buffer, so every call returns the same array instance; the roster must hold at
    /// most eleven players.
    /// </summary>
    Player[] nSortedBatsman = new Player[11];
    public Player[] getFirstNSortedBatsman(int n)
  {
    for (int i = 0; i < rosterPlayers.Length; i++)
    {
      nSortedBatsman[i] = rosterPlayers[i];
    }
    n = n < 0 ? 0 : n;
    n = n > nSortedBatsman.Length ? nSortedBatsman.Length : n;

    // Partial selection sort: only the first n slots end in descending runsScored. Runs [10,40,25]
    // with n 1 give 40 first, the rest unordered.
    for (int i = 0; i < n; i++)
    {

      for (int j = i; j < nSortedBatsman.Length; j++)
      {

        if (nSortedBatsman[i].runsScored < nSortedBatsman[j].runsScored)
        {
          Player t = nSortedBatsman[i];
          nSortedBatsman[i] = nSortedBatsman[j];
          nSortedBatsman[j] = t;
        }
      }
    }
    return nSortedBatsman;
  }
  //==========================================
  //BOwlER
  Player[] nSortedBowler = new Player[11];
    /// <summary>
    /// Same partial sort by runsGiven, most expensive bowler first.
    /// </summary>
    public Player[] getFirstNSortedBowler(int n)
    {
        for (int i = 0; i < rosterPlayers.Length; i++)
        {
            nSortedBowler[i] = rosterPlayers[i];
        }
        n = n < 0 ? 0 : n;
        n = n > nSortedBowler.Length ? nSortedBowler.Length : n;

        for (int i = 0; i < n; i++)
        {

            for (int j = i; j < nSortedBowler.Length; j++)
            {

                if (nSortedBowler[i].runsGiven < nSortedBowler[j].runsGiven)
                {
                    Player t = nSortedBowler[i];
                    nSortedBowler[i] = nSortedBowler[j];
                    nSortedBowler[j] = t;
                }
            }
        }
        return nSortedBowler;
    }

    public Player[] getOrderedBowlerStats()
    {
        Player[] playerStats = new Player[11];
        // A copy of bowlers is sorted, so the bowling order and the indices stored into it stay.
        playerStats = (Player[])bowlers.Clone();

        // Full sort, most valid balls bowled first.
        for (int i = 0; i < playerStats.Length - 1; i++)
        {

            for (int j = i; j < playerStats.Length; j++)
            {

                if (playerStats[i].totalValidBallsBowled < playerStats[j].totalValidBallsBowled)
                {
                    Player t = playerStats[i];
                    playerStats[i] = playerStats[j];
                    playerStats[j] = t;
                }
            }
        }
        return playerStats;
    }


    //====================================================
    //Bowling
    int substituteBowlerIndex=1;
    /// <summary>
    /// The first bowlers entry with bowling above 0.5 opens, and count ends one past him. The
    /// keeper is the first other roster player with wicketKeeping above 0.1. The substitute search
    /// resumes at count; if it finds no one, substituteBowlerIndex keeps its previous value.
    /// </summary>
    public void assignDefaultBowlingRoles(Over currentOver)
    {
        MyDebug.log("assignDefaultBowlingRoles of " + fullName);
        int count = 0;
        foreach (Player player in bowlers)
        {
            if (player.info.ability.bowling > 0.5f)
            {
    

				// The first player whose bowling exceeds 0.5 bowls, and currentBowlerIndex
				// records his place in bowlers.
				currentBowler = player;
				UnityEngine.Debug.Log ("BowlerCHangedTo" + player.info.name);
                currentBowler.playerRole = "Bowler2";
                currentOver.bowledBy = currentBowler;
                // Right-handed bowlers pass -1, others 1.
                BowlerManager.bm.changeBowlingSide(currentBowler.info.isRightHandedBowler? -1:1);
                currentBowlerIndex = count;
                count++;
                break;
            }
            count++;
        }
        MyDebug.log("Bowler " + currentBowler.info.fullName);
        foreach (Player player in rosterPlayers)
        {
            if (player.info.ability.wicketKeeping > 0.1f && player != currentBowler)
            {
                wicketKeeper = player;
                wicketKeeper.playerRole = "wicketkeeper4";
                break;
            }
        }
        MyDebug.log("WicketKeeper " + wicketKeeper.info.fullName);
        Player p = null;
        
        for (; count < bowlers.Length; count++)
		{
			
            p = bowlers[count];

            if (p.info.ability.bowling > 0.5f && p != wicketKeeper && p != currentBowler)
            {
                substituteBowlerIndex = count;
                break;
            }
        }
 
        // Everyone else fields, including the batting-order players, since roles here describe the
        // fielding side.
        foreach (Player player in rosterPlayers)
        {
            if (player == currentBowler||player==wicketKeeper)
            {
                continue;
            }
            player.playerRole = "fielder3";
        }

    }

    /// <summary>
    /// If the substitute is still under the over limit and is out fielding, he swaps in and the
    /// outgoing bowler becomes the next substitute, so two bowlers alternate overs. A null
    /// fieldPosition marks a player who is not fielding, such as the bowler himself, and triggers a
    /// fresh search.
    /// </summary>
    public void changeToNextBowler(Over currentOver)
	{
        if (bowlers[substituteBowlerIndex].oversBowled < Match.mmd.overLimitPerBowler)
        {
            // The local hides the field, so it holds the outgoing bowler's index.
            int currentBowlerIndex = System.Array.IndexOf(bowlers,currentBowler);
            if (bowlers[substituteBowlerIndex].fieldPosition == null)
            {
                Player p = getNewSubstituteBowler();
                // Overwrites the index getNewSubstituteBowler just set, so the bowler leaving
                // becomes the next substitute.
                substituteBowlerIndex =System.Array.IndexOf(bowlers,currentBowler);
                changeToNextBowler(currentOver , p != null ? p : currentBowler);
            }
            else
            {
                exchangeBowlerFielder(currentOver , currentBowler , bowlers [substituteBowlerIndex]);
                substituteBowlerIndex = currentBowlerIndex ;
            }
        }
        else
        {
            Player p = getNewSubstituteBowler();
            substituteBowlerIndex= System.Array.IndexOf(bowlers,currentBowler);
            // With no fielder left under the limit, the bowler on keeps bowling.
            changeToNextBowler(currentOver , p != null ? p : currentBowler);
        }
    }

    public Player getNewSubstituteBowler()
    {
        int bowlerOrder = currentBowlerIndex ;
		for (int i = 1; i < bowlers.Length; i++)
		{
			// Circular walk over the other bowlers: with five bowlers and currentBowlerIndex 3,
			// ind runs 4, 0, 1, 2.
			int ind = i + bowlerOrder >= bowlers.Length ? (i + bowlerOrder - bowlers.Length) : i + bowlerOrder;
            Player player = bowlers[ind];
            MyDebug.log(ind);
            // Must be fielding, able to bowl, under the limit, and not the current substitute.
            if (player.playerRole == "fielder3" && player.info.ability.bowling > 0.5f && player.oversBowled < Match.mmd.overLimitPerBowler && player != bowlers[substituteBowlerIndex])
            {
                substituteBowlerIndex = ind;
                return player;
      
            }
		}
        // Null when no fielder can bowl under the limit.
        return null;
    }
    public void changeToNextBowler(Over currentOver, Player p)
    {
        // Keeping the same bowler only reapplies his animator role and the over's bowler.
        if (p == currentBowler)
        {
            currentBowler.assignAnimatorRole("Bowler2");
            currentOver.bowledBy = currentBowler;
        }
        else
        {
            exchangeBowlerFielder(currentOver , currentBowler, p);
            MyDebug.log("BOWLER CHANGED");
        }

    }
    public void exchangeBowlerFielder(Over currentOver , Player bowler , Player fielder)
    {
		int i = 0;
		i = 0;
		// If fielder is not in bowlers, the index ends at bowlers.Length.
		for (; i < bowlers.Length; i++) 
		{
			if (bowlers[i] == fielder)
			{
                break;
			} 
		}
		currentBowlerIndex = i;
        bowler.playerRole = "fielder3";

        fielder.playerRole = "Bowler2";

        // The outgoing bowler takes the fielder's spot; the incoming one is left with a null
        // fieldPosition, which changeToNextBowler reads as not fielding. fielder must have a
        // position.
        fielder.fieldPosition.player = bowler;
        bowler.fieldPosition = fielder.fieldPosition ;
        fielder.fieldPosition = null;
        bowler.assignAnimatorRole("fielder3");

        // Reassigns only the parameter; currentBowler on the next line is what persists.
        bowler = fielder;
        currentBowler = fielder;
		UnityEngine.Debug.Log ("BowlerCHangedTo 22 : " + fielder.info.name  );
        bowler.assignAnimatorRole("Bowler2");
        bowler.assignAnimatorRole("Bowler2");
        currentOver.bowledBy = bowler;

    }
    
    public void updateBowler(BallChar bc)
    {
        currentBowler.addBowledBallAndWicketsTaken(bc);
    }
    /// <summary>
    /// wicketKeeper and substituteBowlerIndex are not cleared here; assignDefaultBowlingRoles sets
    /// them again.
    /// </summary>
    public void resetAllData()
    {

        foreach (Player player in rosterPlayers)
        {
            player.resetAllData();
        }
		UnityEngine.Debug.Log ("BowlerCHangedTonull");
        currentBatsman = null;
        currentBowler = null;
        runner= null;
        previousBatsman = null;
        justCameToPitch = null;
        wicketsFallen = 0;
        currentBowlerIndex = 0 ;
    }
}
