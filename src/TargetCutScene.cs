/*
 * Shows the chase-target screen. StartCutScene turns on the cut-scene camera, fills the screen and
 * fires the "Comming" trigger. UpdateCutScene then waits until counter passes 5. EndCutScene fires
 * "Going", releases the camera and marks the scene as shown. loadTargetScreen fills two
 * TeamTargetView panels: the user's side gets a needs-runs title and three roster names, while the
 * opponent's score and figures come from Random.Range scaled from target minus one. Because it
 * runs on every StartCutScene, the numbers change between showings.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Chase target screen showing the user's target and invented opposition figures.
/// </summary>
public class TargetCutScene : CutScene
{

	public static TargetCutScene instance;
	public GameObject cam;
	public TeamTargetView yourDetails, oppDetails;
	public Text target;
	public Text bowler1, bowler2, bowler1Info, bowler2Info;
	public GameObject targetScreen;
	public Animator animator;
	float counter;
	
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
		CamManager.cm.activateCutSceneCam (cam);
		MyDebug.log ("StartTargetCutScene", this);
		// The reset matters because counter is left at 7 after a previous tap, which would
		// otherwise end this showing on its first update.
		counter = 0;
		targetScreen.SetActive (true);
		loadTargetScreen ();
		animator.SetTrigger ("Comming");
	}
	
	public override void UpdateCutScene ()
	{
		// Ends once counter passes 5; only nextButton sets it, to 7, because nothing here advances
		// it.
		if (counter > 5) {
			cutSceneEnded = true;
		}
	}
	
	public override void EndCutScene ()
	{
		animator.SetTrigger ("Going");
		CamManager.cm.deactivateCutSceneCam (cam);
		MyDebug.log ("EndTargetCutScene", this);
		hasShownCutScene = true;
	}
	
	/// <summary>
	/// Jumping straight past the limit of 5 makes the next UpdateCutScene end the scene.
	/// </summary>
	public void nextButton ()
	{
		counter = 7;
	}

	public void loadTargetScreen ()
	{
		// Needs at least three roster entries.
		PlayerInfo[] pInfos = Match.mmd.yourTeam.rosterPlayerInfos;
		// The user's second column is all blanks, so only names show beside the title line.
		yourDetails.setDetails (Match.mmd.yourTeam, new string[] {
			Match.mmd.yourTeam.fullName + " NEEDS " + Match.mmd.target + " RUNS IN " + Match.mmd.noOfOvers.ToString () + " OVERS"
		},
		new string[] {
			pInfos [0].fullName,
			pInfos [1].fullName,
			pInfos [2].fullName
		},
		new string[] {
			string.Empty,
			string.Empty,
			string.Empty
		});

		PlayerInfo[] pInfo = Match.mmd.opponentTeam.rosterPlayerInfos;
		// The opponent score is always one run short of the target, with 5 to 7 wickets, since the
		// int overload excludes the upper bound. For target 151 this gives "150-5" to "150-7", and
		// the first two batters get 30 to 49 runs off 30 to 36 balls.
		oppDetails.setDetails (Match.mmd.opponentTeam, new string[] {
			Match.mmd.opponentTeam.fullName.ToString (),
			Match.mmd.noOfOvers.ToString () + " OVERS",
			(Match.mmd.target - 1).ToString () + "-" + Random.Range (5, 8).ToString ()
		},
		new string[] {
			pInfo [0].fullName,
			pInfo [1].fullName,
			pInfo [2].fullName
		},
		new string[] {
			Random.Range ((Match.mmd.target - 1) / 5, (Match.mmd.target - 1) / 3) + "-" + Random.Range ((Match.mmd.target - 1) / 5, (Match.mmd.target - 1) / 4) + "  ",
			Random.Range ((Match.mmd.target - 1) / 5, (Match.mmd.target - 1) / 3)+ "-" + Random.Range ((Match.mmd.target - 1) / 5, (Match.mmd.target - 1) / 4) + "  ",
			Random.Range ((Match.mmd.target - 1) / 6, (Match.mmd.target - 1) / 4)+ "-" + Random.Range ((Match.mmd.target - 1) / 7, (Match.mmd.target - 1) / 6) + "  "
		});

		target.text = Match.mmd.target + " TARGET";
		// Needs at least two entries in bowlingOrder.
		bowler1.text = Match.mmd.yourTeam.getPlayerInfoFromKey (Match.mmd.yourTeam.bowlingOrder [0]).fullName;
		bowler2.text = Match.mmd.yourTeam.getPlayerInfoFromKey (Match.mmd.yourTeam.bowlingOrder [1]).fullName;
		// For target 151, runs fall between 30 and 49 and wickets are 1 or 2.
		bowler1Info.text = Random.Range ((Match.mmd.target - 1) / 5, Match.mmd.target / 3) + " " + Random.Range (1, 3);
		// The second bowler can show 1 to 3 wickets, one more than the first bowler's maximum of
		// 2.
		bowler2Info.text = Random.Range ((Match.mmd.target - 1) / 5, Match.mmd.target / 3) + " " + Random.Range (1, 4);
	}
	
	[System.Serializable] public class TeamTargetView
	{
		public Image flag;
		public Text[] titleMsg;
		public Text player1col1, player2col1, player3col1;
		public Text player1col2, player2col2, player3col2;

		/// <summary>
		/// titleMsg must hold at least three Text entries, because the loop always writes indices 0
		/// to 2.
		/// </summary>
		public void setDetails (Team t, string[] title, string[] playerCol1, string[] playerCol2)
		{
			flag.sprite = t.flag;
			// Always fills three title lines and blanks any that the title array lacks.
			for (int i=0; i<3; i++) {
				if(i < title.Length )
					titleMsg [i].text = title[i];
				else
					titleMsg [i].text = string.Empty;
			}

			// Each player array must hold at least three entries.
			player1col1.text = playerCol1 [0];
			player2col1.text = playerCol1 [1];
			player3col1.text = playerCol1 [2];
			
			player1col2.text = playerCol2 [0];
			player2col2.text = playerCol2 [1];
			player3col2.text = playerCol2 [2];
		}
	}
}
