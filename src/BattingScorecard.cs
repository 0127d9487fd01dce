/*
 * The batting scorecard panel. Awake clones the first row into eleven rows. show fills them from
 * the batting team's roster and plays the "Comming" trigger. hide plays "Going" and switches the
 * panel off two seconds later. nextButton tells the cut scene or pause menu that opened the card
 * to carry on, then hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattingScorecard : MonoBehaviour
{

	public BattingScoreCardItem[] playerSCItem;

	public Animator animator;
	public Image countryImage;
	public Text countryName;
	public Text overs;
	public Text totalRuns;

	public static BattingScorecard basc;
	CutScene cs;
    PauseMenu pm;

	bool deactivating;

	public void Awake()
	{
		basc = this;

		// playerSCItem needs at least eleven slots, with slot 0 as the template. Each clone sits
		// 24 units below the one before, so with row 0 at y = 0, row 10 lands at y = -240.
		for (int i = 1; i < 11; i++)
		{
			playerSCItem[i] = Instantiate(playerSCItem[0].transform).GetComponent <BattingScoreCardItem>();
			// Passing false keeps the clone's local layout under the shared parent instead of its
			// world position.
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
		Team t = inning.battingTeam;
		animator.gameObject.SetActive(true);
		int j = 0;
		// rosterPlayers is indexed with the row counter, so it must hold at least as many players
		// as there are rows.
		foreach (BattingScoreCardItem bci in playerSCItem)
		{
			bci.setData(t.rosterPlayers[j]);
			j++;
		}

		countryName.text = inning.battingTeam.fullName;
		countryImage.sprite = inning.battingTeam.flag;

		totalRuns.text = inning.overManager.totalRuns.ToString();
		// Only whole overs are shown, with ".0" appended.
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
		// While this flag is set, show knows a switch-off is pending and can cancel it.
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
		}
        if(pm != null)
        {
            pm.returnFromSubScreen();
            // pm is cleared so that a second press before the next show does not return from the
            // sub-screen again.
            pm = null;
        }
		hide();
	}


}
