/*
 * Builds a registry of player records keyed by key name, from either a hard-coded test roster or
 * the parsed server results in ServerDataConfigPlayers, and exposes them as an array. Awake keeps
 * one persistent instance in apd. Initialize must then be called to fill the static dictionary
 * allPlayerInfos and copy its values into allplayerInfo, which getPlayers returns. The dictionary
 * is static, so its entries outlive any instance and are shared with code that reads
 * AllPlayerData.allPlayerInfos directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllPlayerData : MonoBehaviour 
{	
	public static AllPlayerData apd; 

	/// <summary>
	/// Being static, it is shared across instances and scene loads; 300 is only the initial
	/// capacity, not a limit.
	/// </summary>
	public static Dictionary<string,PlayerInfo> allPlayerInfos = new Dictionary<string,PlayerInfo>(300); // to be filled manually or server side later

    public Dictionary<string, PlayerInfo> allPlayerInfosInstance = new Dictionary<string, PlayerInfo>(300);

	// Lightweight Temporary variables To Load Player Data 
    public static string keyname;
	public static string shortname;
	public static string fullname;
	public static string ModelDefinationPrefabName; // this will decide the mesh of the player. which ball will be bool and where will the splashpoint be 
	
	public static string age;
	public static string dobday;
	public static string  dobmonth;
	public static string  dobyear;
		
	public static string  isrighthanded;
	public static string  abilityrunning;
	public static string  abilitybatting;
	public static string  abilitybowling;
	public static string  abilitywicketkeeping;
	public static string  abilityfielding;
		
	public static string abilityisfastbolwer;
	public static string abilityisspinbowler;
		
	public static string centuries;
	public static string fifties;
	public static string  battingaverage;
	public static string  runsscored;
		
	public static string fivewickethall;
	public static string  bowlingaverage;

     
	/// <summary>
	/// Snapshot of the dictionary's values, rebuilt at the end of every Initialize call; it is null
	/// until the first call.
	/// </summary>
	public PlayerInfo[] allplayerInfo;

	/// <summary>
	/// Guards only the server branch, so its results are added once per instance; the testing
	/// branch ignores it.
	/// </summary>
	private bool initialisedOnce;

	public bool loadTestingPlayers;

	/// <summary>
	/// Returns the array filled by the last Initialize call, or null if Initialize has not run.
	/// </summary>
	public PlayerInfo[] getPlayers()
	{
		return allplayerInfo;
	}
	/// <summary>
	/// The first AllPlayerData becomes apd and survives scene loads; any later one destroys only
	/// its own component and leaves its GameObject in place.
	/// </summary>
	public void Awake()
	{
		if (apd == null)
		{
			apd = this;
			DontDestroyOnLoad(this);
		}
		else if (apd != this)
		{
			Destroy(this);
		}
		else
		{

		}
		
	}


	public void Initialize()
	{
		// Call Initialize at most once in this mode: these keys are added without a guard, and
		// Dictionary.Add throws ArgumentException on a key that already exists.
		if(loadTestingPlayers)
		{
			allPlayerInfos.Add("Sachin", new PlayerInfo("Sachin", "Sachin","Sachin Tendulkar","Sachin",24, 7,11,1990,true, true, new PlayerAbility(1,1,1,1,1, true,false,false, 0 , 0, 30 , 35), new PlayerCareerStats(500,250,98f,25000,1,25)));
			allPlayerInfos.Add("PlayerA", new PlayerInfo("PlayerA", "PlayerA","Mahender Singh Dhoni","PlayerA",22, 7,11,1992,true, true, new PlayerAbility(1,1,1,1,1, true,false,false, 0 , 0, 30 , 35), new PlayerCareerStats(500,250,98f,25000,1,25)));
			allPlayerInfos.Add("PlayerB", new PlayerInfo("PlayerB", "PlayerB","Mahender Singh Dhoni","PlayerB",22, 7,11,1992,true, true, new PlayerAbility(1,1,1,1,1, true,false,false, 0 , 0, 30 , 35), new PlayerCareerStats(500,250,98f,25000,1,25)));
			allPlayerInfos.Add("PlayerC", new PlayerInfo("PlayerC", "PlayerC","Mahender Singh Dhoni","PlayerC",22, 7,11,1992,true, true, new PlayerAbility(1,1,1,1,1, true,false,false, 0 , 0, 30 , 35), new PlayerCareerStats(500,250,98f,25000,1,25)));
			allPlayerInfos.Add("Afridi", new PlayerInfo("Afridi", "Afridi","Mahender Singh Dhoni","Afridi",22, 7,11,1992,true, true, new PlayerAbility(1,1,1,1,1, true,false,false, 0 , 0, 30 , 35), new PlayerCareerStats(500,250,98f,25000,1,25)));
			allPlayerInfos.Add("Virat Kohli", new PlayerInfo("Virat Kohli", "Virat Kohli","Mahender Singh Dhoni","Virat Kohli",22, 7,11,1992,true, true, new PlayerAbility(1,1,1,1,1, true,false,false, 0 , 0, 30 , 35), new PlayerCareerStats(500,250,98f,25000,1,25)));
			allPlayerInfos.Add("MS Dhoni", new PlayerInfo("MS Dhoni", "MS Dhoni","Mahender Singh Dhoni","MS Dhoni",22, 7,11,1992,true, true, new PlayerAbility(1,1,1,1,1, true,false,false, 0 , 0, 30 , 35), new PlayerCareerStats(500,250,98f,25000,1,25)));

			for(int i =0 ; i < 30; i++)
			{
				// Indices 0 to 10 get model prefab TempInd and 11 to 29 get TempAus, so i = 10
				// gives TempInd and i = 11 gives TempAus.
				allPlayerInfos.Add("Temp " +i, new PlayerInfo("Temp " +i, "Temp " +i, "Temporary Awesome Player " + i, (i<11) ? "TempInd": "TempAus" , 22, 1,1,1992,true, true, new PlayerAbility(1,1,1,1,1, true,false,false, 0 , 0, 30 , 35), new PlayerCareerStats(500,250,98f,25000,1,25)));
			}
		}
		else
		{
			if (initialisedOnce == false)
			{
				// Each server result becomes one entry keyed by its keyname; a repeated keyname,
				// or one already in the static dictionary, makes Dictionary.Add throw.
				for (int i = 0; i < ServerDataConfigPlayers.RootObject.results.Count; i++)
				{
					ServerDataConfigPlayers.Result result = ServerDataConfigPlayers.RootObject.results[i];
					MyDebug.log(" Initialise > allplayerInfos . Add() ::"+result.keyname+"::ModelName::");
					MyDebug.log("Shortname ::" + result.shortname + ",Fullname ::" + result.fullname + ",ModelDefinationPrefabName ::" + result.ModelDefinationPrefabName);
					allPlayerInfos.Add
					(
						result.keyname,        //key name
						new PlayerInfo
						(
							result.keyname,        //key name
							result.shortname,    //shortname
							result.fullname,    //fullname
							result.ModelDefinationPrefabName,        //model Defination Prefab Name
							result.age,            //age
							result.dobday,        //dob day
							result.dobmonth,    //dob month
							result.dobyear,        //dob year
							result.isrighthanded,        //is right handed
							result.isrighthandedbowler,        //is right handed bowler
							new PlayerAbility(result.abilityrunning,        //abilityrunning
											  result.abilitybatting,        //abilitybatting
											  result.abilitybowling,        //abilitybowling
											  result.abilitywicketkeeping,        //abilitywicketkeeping
											  result.abilityfielding,        //abilityfielding
											  result.abilityisspinbowler,        //ability is spin bowler
											  result.abilityisfastbolwer,    //ability is fast bowler
											  result.abilityissfastbowler,    //type bowler ability remaining
											  result.minTurn,
											  result.maxTurn,
											  result.ballVelMin,
											  result.ballVelMax
											  ),
							new PlayerCareerStats(result.centuries,        //centuries
											      result.fifties,        //half centuries / fifties
											      result.battingaverage,        //battingaverage
											      result.runsscored,        //runsscored
											      result.fivewickethall,        //fivewickethall
											      result.bowlingaverage)        //bowlingaverage
						)
					);
				}
				// Set only after every result has been added, so an exception partway through
				// leaves it false.
				initialisedOnce = true;
			}
		}                            

		MyDebug.log("Initilise Plaeyr Data = " + ServerDataConfigPlayers.RootObject.results.Count);
		// Rebuilt from the whole static dictionary, so it also holds entries added by earlier
		// calls; Dictionary enumeration order is not guaranteed to follow insertion order.
		allplayerInfo = new PlayerInfo[allPlayerInfos.Count];
		allPlayerInfos.Values.CopyTo(allplayerInfo, 0);
	}
}
