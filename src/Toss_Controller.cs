/*
 * Runs a match's coin-toss screen. reset fills team names, flags and stats from Match.mmd and
 * shows the coin choice. A head or tail button records the pick and calls performToss, which draws
 * the result at random and starts the animateResult coroutine. That coroutine plays a coin
 * animation, announces the result, scales the two country panels and then opens the won or lost
 * screen, whose buttons write the outcome back to Match.mmd and set TossCutScene's cutSceneEnded
 * flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class Toss_Controller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened controller.
    /// </summary>
    public static Toss_Controller instance;
    public GameObject coinSelectionScreen, tossWonScreen, tossLostScreen;
    public GameObject lostScreenBattingBtn, lostScreenBowlingBtn;
    public Transform yourCountryPanel, oppoCountryPanel;
    public Text announceTossResult, heading;
    public Animator coinTossingAnimator;
    public Text oppTeamName1, yourTeamName1;
    public Image oppImage1, yourImage1;

    /// <summary>
    /// Only decides which coin trigger plays; the toss outcome does not depend on it.
    /// </summary>
    bool headSelected;
    bool tossWon;
    public TeamStatsViewInfo yourTeamStats;
    public TeamStatsViewInfo oppTeamStats;
    float transitionTime;

    private void Awake()
    {
        instance = this;
    }
    public void reset()
    {
        Team yourTeam = Match.mmd.yourTeam;
        Team oppTeam = Match.mmd.opponentTeam;
        oppTeamName1.GetComponent<Text>().text = oppTeam.teamName;
        yourTeamName1.GetComponent<Text>().text = yourTeam.teamName;

        oppImage1.sprite = Match.mmd.opponentTeam.flag;
        yourImage1.sprite = Match.mmd.yourTeam.flag;

        coinSelectionScreen.SetActive(true);
        tossWonScreen.SetActive(false);
        tossLostScreen.SetActive(false);
        yourTeamStats.set(yourTeam.rank, yourTeam.wins, yourTeam.losses, yourTeam.matches);
        oppTeamStats.set(oppTeam.rank, oppTeam.wins, oppTeam.losses, oppTeam.matches);
    }
    public void headBtn()
    {
        headSelected = true;
        performToss();
    }
    public void TailBtn()
    {
        headSelected = false;
        performToss();
    }
    public void performToss()
    {
        coinSelectionScreen.SetActive(false);
        coinTossingAnimator.gameObject.SetActive(true);
        // The integer overload excludes the upper bound, so rnd is 0 or 1, and 0 means a win,
        // giving even odds.
        int rnd = UnityEngine.Random.Range(0, 2);
        if (rnd < 1f)
        {
            tossWon = true;
        }
        else
        {
            tossWon = false;
        }

        StartCoroutine(animateResult());
    }

    public IEnumerator animateResult()
    {
        yield return new WaitForSeconds(0.3f);
        // The coin lands on the player's pick when they win and on the other face when they lose;
        // for example, head picked and lost fires TossToTail.
        if (tossWon)
        {
            coinTossingAnimator.SetTrigger(headSelected ? "TossToHead" : "TossToTail");
        }
        else
        {
            coinTossingAnimator.SetTrigger(headSelected ? "TossToTail" : "TossToHead");
        }
        yield return new WaitForSeconds(1f);
        transitionTime = 0.3f;
        announceTossResult.text = tossWon ? "YOU HAVE WON THE TOSS" : "YOU HAVE LOST THE TOSS";
        heading.text = string.Empty;
        // Runs once per frame for about 0.3 seconds. At 60 fps each Lerp moves about 0.067 of the
        // remaining gap, so after roughly 18 frames the panels are only about 71 percent of the
        // way to their targets.
        while (true)
        {
            if (tossWon)
            {
                yourCountryPanel.localScale = Vector3.Lerp(yourCountryPanel.localScale, new Vector3(1.05f, 1.05f, 0f), Time.deltaTime * 4);
                oppoCountryPanel.localScale = Vector3.Lerp(oppoCountryPanel.localScale, new Vector3(0.8f, 0.8f, 0f), Time.deltaTime * 4);
            }
            else
            {
                yourCountryPanel.localScale = Vector3.Lerp(yourCountryPanel.localScale, new Vector3(0.8f, 0.8f, 0f), Time.deltaTime * 4);
                oppoCountryPanel.localScale = Vector3.Lerp(oppoCountryPanel.localScale, new Vector3(1.05f, 1.05f, 0f), Time.deltaTime * 4);
            }
            transitionTime -= Time.deltaTime;
            if (transitionTime < 0f) break;
            yield return 0;
        }
        yield return new WaitForSeconds(1.5f);
        coinTossingAnimator.gameObject.SetActive(false);
        showBattingBowlingSelection();
    }
    public void showBattingBowlingSelection()
    {
        if (tossWon)
        {
            tossWonScreen.SetActive(true);
        }
        else
        {
            tossLostScreen.SetActive(true);
            // On a loss userBatsFirst is set to true, so only the batting button is shown.
            Match.mmd.userBatsFirst = true;
            lostScreenBattingBtn.SetActive(Match.mmd.userBatsFirst);
            lostScreenBowlingBtn.SetActive(!Match.mmd.userBatsFirst);
        }
    }
    public void selectBattingBtn()
    {
        GaRef.o.TossScreen();
        GoogleAnalyticsV3.instance.LogEvent("Toss Won", "Selected", "Batting", 1);
        // Restores the coin selection screen so the controller is ready for a later toss.
        reset();
        TossCutScene.instance.cutSceneEnded = true;
        Match.mmd.tossWon = tossWon;
        Match.mmd.userBatsFirst = true;
        GaRef.o.PlayingScreen();
    }
    public void selectBowlingBtn()
    {
        GaRef.o.TossScreen();
        GoogleAnalyticsV3.instance.LogEvent("Toss Won", "Selected", "Bowling", 1);
        reset();
        TossCutScene.instance.cutSceneEnded = true;
        Match.mmd.tossWon = tossWon;
        Match.mmd.userBatsFirst = false;
        GaRef.o.PlayingScreen();
    }
    /// <summary>
    /// Only ends the cut scene; userBatsFirst was already written by showBattingBowlingSelection.
    /// </summary>
    public void lostScreenBtn()
    {
        TossCutScene.instance.cutSceneEnded = true;
    }

}
