/*
 * The panel for picking the next bowler. show lists the bowling team's bowlers in
 * getOrderedBowlerStats order and blanks the spare rows. It then tries to preselect the current
 * bowler. Row taps arrive through BowlerSelectionCardItem.buttonPressed at playerButtonPressed,
 * which refuses bowlers out of overs, the wicketkeeper role and an immediate repeat of the current
 * bowler, and otherwise records the pick in pressedItem. nextButton hands the pick to
 * changeToNextBowler on the shown innings, ends the cut scene and hides the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class BowlerSelectionCard : MonoBehaviour
{

	public BowlerSelectionCardItem[] playerSCItem;

	public Animator animator;
	public Image countryImage;
	public Text countryName;
	public Text overs;
	public Text totalRuns;
	public Text instructions;

	public static BowlerSelectionCard bosc;
	CutScene cs;

	/// <summary>
	/// Kept so that nextButton commits the pick to the same innings that was displayed.
	/// </summary>
	Innings shownInInning;

	bool deactivating;

	/// <summary>
	/// The highlighted row. null means nothing is chosen, and nextButton then does nothing.
	/// </summary>
	BowlerSelectionCardItem pressedItem;

	public void Awake()
	{
		bosc = this;

		for (int i = 1; i < 11; i++)
		{
			playerSCItem[i] = Instantiate(playerSCItem[0].transform).GetComponent <BowlerSelectionCardItem>();
			playerSCItem[i].transform.SetParent(playerSCItem[0].transform.parent, false);
			playerSCItem[i].rectTransform = playerSCItem[i].GetComponent <RectTransform>();
			playerSCItem[i].rectTransform.anchoredPosition = playerSCItem[i - 1].rectTransform.anchoredPosition - new Vector2(0, 24);
		}
		animator.gameObject.SetActive(false);
	}

	public void show(Innings inning, CutScene cs)
	{
		this.cs = cs;
		shownInInning = inning;
		Team t = inning.bowlingTeam;
		pressedItem = null; //currently no player is selected

		animator.gameObject.SetActive(true);
		int j = 0;
		Player[] arrangedBowler = t.getOrderedBowlerStats();
		foreach (BowlerSelectionCardItem bci in playerSCItem)
		{
			// Every row is reset to the unselected look before refilling, so no highlight carries
			// over from an earlier showing.
			bci.unSelectVisually();
			if (j < arrangedBowler.Length)
			{
				bci.setData(arrangedBowler[j]);


				// Preselection runs through playerButtonPressed, so the same checks apply. The
				// repeat-bowler check there can refuse the current bowler, leaving nothing
				// selected.
				if (t.currentBowler != null && arrangedBowler[j] == (t.currentBowler))
				{
					playerButtonPressed(bci);
				}
                
			}
			else
			{
				// Rows past the number of bowlers are blanked.
				bci.setData(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
			}
			j++;

		}

		countryName.text = inning.bowlingTeam.fullName;
		countryImage.sprite = inning.bowlingTeam.flag;

		totalRuns.text = inning.overManager.totalRuns.ToString();
		overs.text = inning.overManager.totalOvers() + ".0";

		instructions.text = "Tap to Select bowler";

		animator.SetTrigger("Comming");
	}

	public void hide()
	{
		animator.SetTrigger("Going");
		StartCoroutine(deactivateInFewSeconds());
	}



	IEnumerator deactivateInFewSeconds()
	{
		deactivating = true;
		yield return new WaitForSeconds(2);


		animator.gameObject.SetActive(false);
		deactivating = false;
	}


	public void nextButton()
	{
		// With no pick, the panel stays open and the cut scene is not ended.
		if (pressedItem == null)
		{
			Debug.Log("PLAYER NOT SELECTED, DONT Do any Change");
			return;
		}
		if (cs != null)
		{
			cs.cutSceneEnded = true;

		}

		// The change is committed before the highlight is cleared and the hide starts.
		shownInInning.bowlingTeam.changeToNextBowler(shownInInning.overManager.currentOver, pressedItem.player);
		pressedItem.unSelectVisually();

		hide();
	}

	public void playerButtonPressed(BowlerSelectionCardItem pressedItem)
	{
		if (cs == null)
		{
			Debug.LogError("CS cant BE null if called from cut scene, only call this from cut scene");
		}

		//CHECK IF PLAYER IS ALOWED TO BOWL

		//if over limit has reached return
		if ((Match.mmd.overLimitPerBowler - pressedItem.player.oversBowled) <= 0)
		{
			instructions.text = "select some other bowler";
			Debug.Log("has reached over limit");
			return;
		}

		//if wicket keeper return
		if (pressedItem.player.playerRole == "wicketkeeper4")
		{
			instructions.text = "select some other bowler";
			Debug.Log("trying to make wicketkeeper a bowler");
			return;
		}

		//contionusboling the same player
		try
		{
			// The current bowler is refused only once he has bowled an over, so with zero overs he
			// can still be picked.
			if (pressedItem.player == Match.mmd.currentInnings.bowlingTeam.currentBowler && Match.mmd.currentInnings.bowlingTeam.currentBowler.oversBowled != 0)
			{
				instructions.text = "select some other bowler";
				Debug.Log("trying to bowl with same bowler");
				return;
			}
		}
		catch(Exception e)
		{
			Debug.Log("Error in this check");
			return;
		}


		instructions.text = pressedItem.player.info.name + " selected to bowl";

		// Only one row is highlighted at a time; the old one is reverted first.
		if (this.pressedItem != null)
			this.pressedItem.unSelectVisually();

		this.pressedItem = pressedItem;
		this.pressedItem.selectVisually();
	}
}
