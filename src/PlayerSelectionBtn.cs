/*
 * Drives one roster row in the batting squad list. refreshData fills the row from the batting
 * team's player at an index and styles it by whether that player is the current batsman, the
 * runner, or out. clickonPlayerToSelectBat then moves the player into or out of those two roles.
 * The row's background sprite doubles as its selection state: the click handler compares it with
 * playerAvailGreen and playerDeselect to decide what a click means. refreshData must run before
 * any click, because it caches the three child Text components that the select and deselect
 * helpers restyle.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionBtn : MonoBehaviour {

	public Player p;
	public Text palName;
	public Text palType;
	public Text palAge;
	public Image abilityImage;

	/// <summary>
	/// Points at whichever row ran Awake last, since every row overwrites it.
	/// </summary>
	public static PlayerSelectionBtn instance;
	public Sprite playerAvailableBlue; 
	public Sprite playerGoneRed; 
	public Sprite playerAvailGreen; 
	public Sprite playerDeselect; 
	public Color NameColorSelect;
	public Color typeColorSelect;
	public Color ageColorSelect;
	public Color NameColorDeselect;
	public Color typeColorDeselect;
	public Color ageColorDeselect;
	public Sprite allRounder; 
	public Sprite batting; 
	public Sprite bowling; 

	/// <summary>
	/// Shared by all rows; each row's Awake resets it, and every click recomputes it from the team.
	/// </summary>
	public static bool batsManSelected;
	public static bool RunnerSelected;

	public Image bgImage;
	Text child1;
	Text child2;
	Text child3;
	Team team;

	void Awake(){
		instance = this;
		batsManSelected = false;
		RunnerSelected = false;
		bgImage = GetComponent<Image> ();
	}

	/// <summary>
	/// i indexes the batting team's rosterPlayers. Bowling above 0.5 together with batting above
	/// 2.5 gives the all-rounder icon; bowling 0.8 with batting 1.0 gives the bowling icon. If
	/// neither threshold passes, abilityImage keeps its previous sprite.
	/// </summary>
	public void refreshData (int i) {
		team = Match.mmd.currentInnings.battingTeam;
		p = team.rosterPlayers [i];
		palName.text = p.info.fullName;
		if (p.info.ability.bowling > 0.5f && p.info.ability.batting > 2.5f) {
			abilityImage.sprite = allRounder; 
		} else if (p.info.ability.bowling > 0.5f) {
			abilityImage.sprite = bowling;
		} else if (p.info.ability.batting > 2.5f) {
			abilityImage.sprite = batting;
		}

		// Assumes the row's first three children carry Text components, in name, type, age order
		// to match the colour fields.
		child1	= transform.GetChild (0).GetComponent <Text> ();
		child2 	= transform.GetChild (1).GetComponent <Text> ();
		child3 	= transform.GetChild (2).GetComponent <Text> ();

		// An already assigned batsman or runner gets the green background at normal weight, while
		// bold marks a row chosen by click in this session.
		if(team.currentBatsman!=null && team.currentBatsman == p){
			bgImage.sprite = playerAvailGreen;

			child1.fontStyle = FontStyle.Normal;
			child2.fontStyle = FontStyle.Normal;
			child3.fontStyle = FontStyle.Normal;

			child1.color = NameColorSelect;
			child2.color = typeColorSelect;
			child3.color = ageColorSelect;
		}
		if(team.runner!=null && team.runner == p){
			bgImage.sprite = playerAvailGreen;

			child1.fontStyle = FontStyle.Normal;
			child2.fontStyle = FontStyle.Normal;
			child3.fontStyle = FontStyle.Normal;

			child1.color = NameColorSelect;
			child2.color = typeColorSelect;
			child3.color = ageColorSelect;
		}

		if (p.info.isRightHanded) {
			palType.text = "RHB";
		} else {
			palType.text = "LHB";
		}
		// Runs after the role checks, so an out player ends up red and greyed even if still
		// assigned; palType becomes, for example, "OUT RHB".
		if (p.isOut) {
			palType.text = "OUT " + palType.text;
			bgImage.sprite = playerGoneRed;

			child1.fontStyle = FontStyle.Normal;
			child2.fontStyle = FontStyle.Normal;
			child3.fontStyle = FontStyle.Normal;

			child1.color = NameColorDeselect;
			child2.color = typeColorDeselect;
			child3.color = ageColorDeselect;
		}
		palAge.text = p.info.age.ToString ();
	}

	public void clickonPlayerToSelectBat(){
		team = Match.mmd.currentInnings.battingTeam;
		// The flags are rebuilt from the team so they reflect roles that other rows set since the
		// last click.
		batsManSelected = team.currentBatsman != null;
		RunnerSelected = team.runner != null;
		MyDebug.log("Batsman: " + batsManSelected + " Runner: " + RunnerSelected);
		if (p.isOut) {
			MyDebug.log (" Clicked player is already OUT ");
		} else  if (PlayerAssign.instance.selectNextBatsmanFromNow) {
			if (!batsManSelected && bgImage.sprite == playerDeselect ) {
				selectBatsman ();
				LoadGameScenes.instance.battingSquadGone ();
			} else if(bgImage.sprite == playerDeselect ){
				selectRunner ();
				LoadGameScenes.instance.battingSquadGone ();
			}
			
		} else{
		// For the opening selection, a click fills the first empty role, or clears the role held
		// by a green row.
		if (!batsManSelected && !RunnerSelected) {
			//when no batsman is selected
				MyDebug.log("1111111");
			selectBatsman ();
		} else if (batsManSelected && !RunnerSelected) {
			// when one is batsman is selected
			if(bgImage.sprite == playerAvailGreen){
				MyDebug.log("22222222");
				deselectBatsman ();
			}else if( bgImage.sprite != playerAvailGreen){
				MyDebug.log("333333");
				selectRunner ();
			}
		} else if (batsManSelected && RunnerSelected) {

			// With both roles filled, the green row's displayed name is matched against the runner
			// and the batsman to find which role to clear.
			if (bgImage.sprite == playerAvailGreen && palName.text == team.runner.info.fullName) {
				MyDebug.log("44444444");
				deselectRunner();
			}else if(bgImage.sprite == playerAvailGreen && palName.text == team.currentBatsman.info.fullName){
				MyDebug.log("55555555");
				deselectBatsman();
			}else if(bgImage.sprite == playerAvailGreen){
				MyDebug.logError(" Players not getting selected properly >>>  This Statement should NOT BE REACHED, the above 2 cases should handle this case");
			}
		}else if (!batsManSelected && RunnerSelected) {
			if(bgImage.sprite == playerAvailGreen){
				MyDebug.log("22222222");
				deselectRunner ();
			}else if( bgImage.sprite != playerAvailGreen){
				MyDebug.log("333333");
				selectBatsman ();
			}
		}
		}
	}

	/// <summary>
	/// The player passed to the team is looked up by the displayed full name rather than taken from
	/// p.
	/// </summary>
	void selectBatsman(){
		MyDebug.log("selectBatsman");
		bgImage.sprite = playerAvailGreen;

		child1.fontStyle = FontStyle.Bold;
		child2.fontStyle = FontStyle.Bold;
		child3.fontStyle = FontStyle.Bold;

		child1.color = NameColorSelect;
		child2.color = typeColorSelect;
		child3.color = ageColorSelect;
		batsManSelected = true;
		team.assignBatsmanRole (team.getPlayerInfoFromFullName(palName.text));
	}

	/// <summary>
	/// Acts on whoever is the team's currentBatsman, not on p, so it relies on the caller having
	/// matched this row to that role. It marks that player unAssigned and empties the slot.
	/// </summary>
	void deselectBatsman(){
		MyDebug.log("deselectBatsman");
		bgImage.sprite = playerDeselect;

		child1.fontStyle = FontStyle.Normal;
		child2.fontStyle = FontStyle.Normal;
		child3.fontStyle = FontStyle.Normal;

		child1.color = NameColorDeselect;
		child2.color = typeColorDeselect;
		child3.color = ageColorDeselect;
		batsManSelected = false;
		team.currentBatsman.playerRole = "unAssigned";
		team.currentBatsman = null;
	}

	void selectRunner(){
		MyDebug.log("selectRunner");
		bgImage.sprite = playerAvailGreen;

		child1.fontStyle = FontStyle.Bold;
		child2.fontStyle = FontStyle.Bold;
		child3.fontStyle = FontStyle.Bold;

		child1.color = NameColorSelect;
		child2.color = typeColorSelect;
		child3.color = ageColorSelect;
		RunnerSelected = true;
		team.assignRunnerRole (team.getPlayerInfoFromFullName(palName.text));
	}

	/// <summary>
	/// Mirror of deselectBatsman for the runner slot: it clears team.runner and marks that player
	/// unAssigned.
	/// </summary>
	void deselectRunner(){
		MyDebug.log("deselectRunner");
        bgImage.sprite = playerDeselect;

		child1.fontStyle = FontStyle.Normal;
		child2.fontStyle = FontStyle.Normal;
		child3.fontStyle = FontStyle.Normal;

		child1.color = NameColorDeselect;
		child2.color = typeColorDeselect;
		child3.color = ageColorDeselect;
		RunnerSelected = false;
		team.runner.playerRole = "unAssigned";
		team.runner = null;
	}
}
