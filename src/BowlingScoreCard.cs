/*
 * The bowling scorecard panel, with the same show, hide and two-second switch-off as the batting
 * card. Rows are filled in getOrderedBowlerStats order, and any rows past the last bowler are
 * blanked. nextButton ends the cut scene or returns to the pause menu, clears whichever it used,
 * and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BowlingScoreCard : MonoBehaviour
{

	public BowlingScoreCardItem[] playerSCItem;

	public Animator animator;
	public Image countryImage;
	public Text countryName;
	public Text overs;
	public Text totalRuns;

	public static BowlingScoreCard bosc;
	CutScene cs;
    PauseMenu pm;

	bool deactivating;

	public void Awake()
	{
		bosc = this;

		// Needs at least eleven slots, with slot 0 as the template. Rows are stacked 24 units
		// apart.
		for (int i = 1; i < 11; i++)
		{
			playerSCItem[i] = Instantiate(playerSCItem[0].transform).GetComponent <BowlingScoreCardItem>();
			playerSCItem[i].transform.SetParent(playerSCItem[0].transform.parent, false);
			playerSCItem[i].rectTransform = playerSCItem[i].GetComponent <RectTransform>();
			playerSCItem[i].rectTransform.anchoredPosition = playerSCItem[i - 1].rectTransform.anchoredPosition - new Vector2(0, 24);
		}
		animator.gameObject.SetActive(false);
	}

	public void show(Innings inning, CutScene cs, PauseMenu pm)
	{
		this.cs = cs;
		this.pm = pm;
		// A hide still pending from the last showing is stopped, so it cannot switch this one off.
		if (deactivating)
		{
			StopAllCoroutines();
			deactivating = false;
		}
		Team t = inning.bowlingTeam;
		animator.gameObject.SetActive(true);
		int j = 0;
		// The ordering comes from the team. Rows from arrangedBowler.Length onward get all eight
		// fields emptied.
		Player[] arrangedBowler = t.getOrderedBowlerStats();
		foreach (BowlingScoreCardItem bci in playerSCItem)
		{
			if (j < arrangedBowler.Length)
			{
				bci.setData(arrangedBowler[j]);
			}
			else
			{
				bci.setData(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
			}
			j++;
		}

		countryName.text = inning.bowlingTeam.fullName;
		countryImage.sprite = inning.bowlingTeam.flag;

		totalRuns.text = inning.overManager.totalRuns.ToString();
		overs.text = inning.overManager.totalOvers() + ".0";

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
		if (cs != null)
		{
			cs.cutSceneEnded = true;
			// Cleared so that a second press before the next show does not signal the cut scene
			// again.
			cs = null;
		}
        if(pm != null)
        {
            pm.returnFromSubScreen();
            pm = null;
        }
		hide();
	}

}
