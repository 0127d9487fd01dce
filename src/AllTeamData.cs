using UnityEngine;

/// <summary>
/// Builds Team objects from server data, resolving each player through AllPlayerData's static
/// dictionary, which must be filled first.
/// </summary>
public class AllTeamData : MonoBehaviour 
{
	public static AllTeamData atd;

	public Team[] allTeams;

	public bool loadTestingTeams;

	public void Awake()
	{
		if (atd == null)
		{
			atd = this;
			DontDestroyOnLoad(this);
		}
		else if (atd != this)
		{
			Destroy(this);
		}
		else
		{
			MyDebug.logError("AWAKE Calling Again",this);
		}
	}
	public void Initilise()
	{
		if(loadTestingTeams)
		{
			InitTestingTeams();
		}
		else
		{
			MyDebug.log("Initilise = ", this);
			MyDebug.log("Initilise Team Data = " + ServerDataConfigTeams.RootObject.results.Count);
			// One team per server result, in the same order, so indexPos matches the server index.
			allTeams = new Team[ServerDataConfigTeams.RootObject.results.Count]; // initialising the array


			// Init The Teams in the For Loop
			for (int o = 0; o < allTeams.Length; o++)
			{ 
				ServerDataConfigTeams.Result result = ServerDataConfigTeams.RootObject.results[o];
				
				if(CustomBuildSettings.isForHighEndDevices == false)
				{
					// On lower-end builds all eleven listed players get a shared per-team model
					// name; this mutates the shared PlayerInfo, so a player listed in two teams
					// keeps the last.
					for(int p = 0 ;p < 11 ; p++)
					{
						// Each team needs at least eleven player keys, all present in the
						// dictionary, or this throws.
						AllPlayerData.allPlayerInfos[result.players[p]].modelDefinationPrefabName = "LowEndDev/Temp" + result.shortname;
					}
				}
				// Fetches 11 Players Names from the server which will be shortnames , and reterives the class from the static allplayerdata
				Sprite spriteFlag = Resources.Load<Sprite>("Flags/" + result.shortname);
				Sprite spriteFlagSmall = Resources.Load<Sprite>("Flags/" + result.shortname + "sml");

				allTeams[o] = new Team 
			(
					// team class has these parameters.. these are the things that define a team
					result.shortname,								//team name
					result.name, 										// fullname
					new PlayerInfo[]   
					{              
						AllPlayerData.allPlayerInfos[result.players[0]],    
						AllPlayerData.allPlayerInfos[result.players[1]],    
						AllPlayerData.allPlayerInfos[result.players[2]],   
						AllPlayerData.allPlayerInfos[result.players[3]],    
						AllPlayerData.allPlayerInfos[result.players[4]],   
						AllPlayerData.allPlayerInfos[result.players[5]],    
						AllPlayerData.allPlayerInfos[result.players[6]],   
						AllPlayerData.allPlayerInfos[result.players[7]],   
						AllPlayerData.allPlayerInfos[result.players[8]],    
						AllPlayerData.allPlayerInfos[result.players[9]],   
						AllPlayerData.allPlayerInfos[result.players[10]]      
					}, 
					result.bowlingOrder.ToArray(),                                      //bowling order for match
					spriteFlag,spriteFlagSmall,                                                      //flag image
					result.captain,                                                 //captain
					
					result.rank,                                                   //rank
					result.wins,                                                    //wins
					result.losses,                                                  //losses
                    result.matches                                                  //matches


			);
			}
			// After Updating all teams > Now Specify Archriavl and Index things
			for (int i = 0; i < allTeams.Length; i++)
			{
				ServerDataConfigTeams.Result result = ServerDataConfigTeams.RootObject.results[i];
				// Inefficient ->  better than chpping down and returning a team class
				allTeams[i].archRival = getTeamFullName(result.archrivals);
				if(allTeams[i].archRival == null)
				{
					MyDebug.logError("ArchRival Missing for " + allTeams[i].teamName + " should Be " + result.archrivals, this);
				}
				allTeams[i].indexPos = i;
			}
		}
	}
	/// <summary>
	/// Returns null when no team has that short name.
	/// </summary>
	public Team getTeamFromShortName(string name)
	{
		foreach(Team t in allTeams)
		{
			if(t.teamName == name)
			{
				return t;
			}
		}
		return null;
	}
	public Team getTeamFullName(string name)
	{
		foreach(Team t in allTeams)
		{
			if(t.fullName == name)
			{
				return t;
			}
		}
		return null;
	}

	public void InitTestingTeams()
	{
	}
}


[System.Serializable]
public class TeamTextureInfo
{
	Texture2D info;
	
}
