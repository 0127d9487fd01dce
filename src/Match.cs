/*
 * Owns both innings of a match as a persistent singleton reached through Match.mmd. startMatch
 * builds the two Innings, unless resuming, and starts the first. UpdateMatch runs each frame: it
 * advances the first innings until complete, then once sets the target and starts the second, and
 * advances that until complete. In TEST mode UpdateMatch never starts the second innings.
 */
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

[System.Serializable]
[RuntimeSerializable(typeof(MonoBehaviour))]

public class Match : MonoBehaviour
{
	public static Match mmd;

	public bool tossWon=true;
	public bool userBatsFirst=true;
	public int target;
	public int wicketsLost;
	public Team yourTeam;
	public Team opponentTeam;
	public GameMode gameMode;
	public string difficulty;
	public int noOfOvers;
	public int overLimitPerBowler;
	public Innings firstInnings;
	public Innings secondInnings;
	public Innings currentInnings;//for resume innings, but would be updated when required 
	bool startSecondInnings;

	public Match(){
	}


	public void startMatch()
	{
		MyDebug.log("StartMatch" , this);

		if (PlayerPrefs.GetString("ResumeMatchPossible") != "Yes")
		{
			yourTeam.resetAllData();
			opponentTeam.resetAllData();
			
			// The Innings constructor reads Match.mmd.opponentTeam, so Awake must have set mmd
			// first. Each team is then linked to the innings in which it bats and bowls.
			firstInnings = new Innings(getFirstBattingTeam(), getSecondBattingTeam(), true);
			secondInnings = new Innings(getSecondBattingTeam(), getFirstBattingTeam(), false);
			
			firstInnings.isComplete = false;
			
			
			secondInnings.isComplete = false;
			
			
			currentInnings = firstInnings;


			MyDebug.log ("firstBattingTeam : " + getFirstBattingTeam ().teamName + " , secondBattingTeam : " + getSecondBattingTeam ().teamName);
			
			getFirstBattingTeam().battingInnings = firstInnings;
			getFirstBattingTeam().bowlingInnings = secondInnings;
			getSecondBattingTeam().battingInnings = secondInnings;
			getSecondBattingTeam().bowlingInnings = firstInnings;
		}
		else{
			Debug.Log("Match starting with earlier data no data is resetted");
		}
		
		
		// On resume, firstInnings and secondInnings keep their earlier data, and the first innings
		// is restarted either way.
		firstInnings.startInnings();

		
		// Read by UpdateMatch to decide whether the second innings starts once the first is
		// complete.
		if (mmd.gameMode.mode == Mode.TEST)
		{
			 startSecondInnings = false;
		}
		else
		{
			 startSecondInnings = true;
		}
		
	}



	public void UpdateMatch()
	{
		if (!firstInnings.isComplete)
		{
			firstInnings.UpdateInning();
		}
		else
		{
			if (startSecondInnings)
			{
				
				MyDebug.log("START SECOND INNINGS___________________________________________________");
				
				// Cleared first so this start runs only once; later frames go to the else branch.
				startSecondInnings = false;
				currentInnings = secondInnings;
				
				// The target is one more than the first-innings total, so 150 runs gives a target
				// of 151.
				mmd.target = firstInnings.overManager.totalRuns+1;
				
				
				secondInnings.startInnings();
			}
			else
			{
				if (!secondInnings.isComplete)
				{
					secondInnings.UpdateInning();
				}
			}
		}
	}

	public Team getFirstBattingTeam()
	{
		return userBatsFirst ? yourTeam : opponentTeam;
	}

	public Team getSecondBattingTeam()
	{
		return userBatsFirst ? opponentTeam : yourTeam;
	}


	void Awake(){
		if (mmd == null)
		{
			mmd = this;
			DontDestroyOnLoad (this);
		}
		else if (mmd != this)
			DestroyImmediate (this.gameObject);
	}


	private void Start()
	{
		// Both flags are set to true at Start, replacing any value set earlier, so the user's team
		// bats first.
		userBatsFirst = true;
		tossWon = true;
	}
}
