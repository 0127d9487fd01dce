/*
 * Builds and shows the end-of-match summary screen for a cricket match, then awards coins and
 * schedules follow-up prompts. checkGameOverAnShow decides when the chasing innings has ended and
 * calls showMatchSummary. showMatchSummary reads the shared Match.mmd state to work out win, tie
 * or loss, which it keeps in isWin and isTie. It then fills both teams' panels, logs analytics,
 * stores coins in PlayerPrefs, plays the entry animation and starts sendDelayedCalls for the
 * rating prompt or ad. The Facebook buttons read the same isWin and isTie flags to choose a
 * timeline post, and the login callback can reveal the share button later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MatchSummary : MonoBehaviour
{
    #region Public Variables......

    /// <summary>
    /// Static reference set in Awake so other scripts can reach this component; it holds whichever
    /// instance woke last.
    /// </summary>
    public static MatchSummary ms;
    public GameObject screenPanel;
    public Sprite wonBgBar, notWonBgBar, tie;
    public Color wonColor, notWonColor;
    public Text matchSummary,upperMessage;

    [Header("954FC9")] public Image yourFlag;
    public Text yourName, yourTeamScore, yourOvers;
    /// <summary>
    /// Each side's background bars and text rows are swapped together by result; the Text arrays
    /// must hold at least three entries because the fill loops index 0 to 2.
    /// </summary>
    public Image[] yourBgBar;
    public Text[] batsmanYour,batsmanYourScore,bowlerYour,bowlerYourScore;

    [Header("003800")] public Image oppFlag;
    public Text oppName, oppTeamScore, oppOvers;
    public Image[] oppBgBar;
    public Text[] batsmanOpp,batsmanOppScore,bowlerOpp,bowlerOppScore;

    private bool isWin, isTie;
    public GameObject shareButton;

    #endregion

    #region Private/Other Variables......

    #endregion

    #region App Life-Cycle......
    public float waitTimeBeforePrompt = -1;

    public void Awake()
    {
        // Awake also hides the panel and share button, so both start hidden until showMatchSummary
        // runs.
        ms = this;
        screenPanel.SetActive(false);
        shareButton.SetActive(false);
        
    }
    #endregion

    #region Instance Functions......

    public void showMatchSummary()
    {
        // Writes "No" to the resume key as soon as the summary is built, marking the finished
        // match as not resumable.
        PlayerPrefs.SetString("ResumeMatchPossible", "No");
        // The share button stays hidden from Awake unless the Facebook SDK is initialised;
        // LoginCallback can also turn it on later.
        if (Facebook.Unity.FB.IsInitialized)
        {
            shareButton.SetActive(true);
        }
        int teamOneScore = Match.mmd.yourTeam.battingInnings.overManager.totalRuns;
        // In a full game the second score is the opponent's real total; in other modes it is
        // target minus one. For example, target 120 gives 119, so scoring 119 ties and 120 or more
        // wins.
        int teamTwoScore =  (Match.mmd.gameMode.mode == Mode.FULLGAME) ? Match.mmd.opponentTeam.battingInnings.overManager.totalRuns : (Match.mmd.target - 1);
        bool isUserBattingFirst = Match.mmd.userBatsFirst;

        isWin = false;
        // A tie needs exactly equal scores, and isWin is set only when the user's score is
        // strictly higher, so a tie leaves isWin false.
        isTie = (teamOneScore == teamTwoScore);

        if(!isTie) { isWin = (teamOneScore > teamTwoScore); }

        string message;
        string facebookMessage;

        if (Match.mmd.gameMode.mode == Mode.FULLGAME) {
            if (isTie) {
                message = "THE MATCH WAS A TIE ";
                facebookMessage = "Tied";
            }
            else if (isWin) {
                int runDifference = (teamOneScore - teamTwoScore);
                // Batting first, a win margin is given in runs; batting second, it is the wickets
                // left, 10 minus wickets fallen, so 3 down reads "BY 7 WICKETS". The singular
                // "RUN" is used only when the margin is exactly 1.
                if (isUserBattingFirst) {
                    message = "YOU HAVE WON THE MATCH BY " + (runDifference) + ((runDifference == 1) ? " RUN" : " RUNS");
                    facebookMessage = "Won by " + runDifference + " runs";
                }
                else {
                    message = "YOU HAVE WON THE MATCH BY " + (10 - Match.mmd.yourTeam.wicketsFallen) + " WICKETS"; ;
                    facebookMessage = "Won by " + (10 - Match.mmd.yourTeam.wicketsFallen) + " wickets";
                }
            }
            else {
                int runDifference = (teamTwoScore - teamOneScore);
                if (isUserBattingFirst) {
                    message = "YOU HAVE LOST THE MATCH BY " + (10 - Match.mmd.opponentTeam.wicketsFallen) + " WICKETS";
                    facebookMessage = "Lost by " + (10 - Match.mmd.opponentTeam.wicketsFallen) + " wickets";
                }
                else {
                    message = "LOST THE MATCH BY " + (runDifference) + ((runDifference == 1) ? " RUN" : " RUNS");
                    facebookMessage = "Lost by " + runDifference + " runs";
                }
            }
        }
        else {
            // Outside the full game, a win is always reported in wickets left and a loss always in
            // runs short.
            if (isTie) {
                message = "THE MATCH WAS A TIE ";
                facebookMessage = "Tied";
            }
            else if (isWin) {
                message = "YOU HAVE WON THE MATCH BY " + (10 - Match.mmd.yourTeam.wicketsFallen) + " WICKETS"; ;
                facebookMessage = "Won by " + (10 - Match.mmd.yourTeam.wicketsFallen) + " wickets";
            }
            else {
                int runDifference = (teamTwoScore - teamOneScore);
                message = "LOST THE MATCH BY " + (runDifference) + ((runDifference == 1) ? " RUN" : " RUNS");
                facebookMessage = "Lost by " + runDifference + " runs";
            }
        }

        Color yourColor = new Color();
        Color oppColor = new Color();

        // The winning side gets wonBgBar and wonColor and the other side gets notWonBgBar and
        // notWonColor; on a tie both sides get the not-won look. The matching commentary clip
        // plays in each branch.
        if (isTie) {
            foreach (Image i in yourBgBar)
                i.sprite = notWonBgBar;
            foreach (Image i in oppBgBar)
                i.sprite = notWonBgBar;
            yourColor = notWonColor;
            oppColor = notWonColor;
            CommentryAudio.ca.MatchOverTie();
        }
        else if (isWin) {
            foreach (Image i in yourBgBar)
                i.sprite = wonBgBar;
            foreach (Image i in oppBgBar)
                i.sprite = notWonBgBar;
            yourColor = wonColor;
            oppColor = notWonColor;
            CommentryAudio.ca.MatchOverWon();
        }
        else {
            foreach (Image i in yourBgBar)
                i.sprite = notWonBgBar;
            foreach (Image i in oppBgBar)
                i.sprite = wonBgBar;
            yourColor = notWonColor;
            oppColor = wonColor;
            CommentryAudio.ca.MatchOverLoss();
        }

        // The panel is activated before its texts are filled; all filling happens in this same
        // call.
        screenPanel.SetActive(true);
        Debug.Log("Comming: MatchSummary4");

        yourFlag.sprite = Match.mmd.yourTeam.flag;
        yourName.text = Match.mmd.yourTeam.teamName;
        yourTeamScore.text = Match.mmd.yourTeam.battingInnings.overManager.totalRuns.ToString();
        // Both sides show the match's configured over count, not the overs actually bowled.
        yourOvers.text = Match.mmd.noOfOvers.ToString() + "Overs";


        Player[] toTraverseBat = Match.mmd.yourTeam.getFirstNSortedBatsman(3);         //no of players whose score you want to show.
        // In the full game the bowler list comes from getFirstNSortedBowler(3); in other modes the
        // raw bowlers array is used, which may hold fewer than three entries.
        Player[] toTraverseBowl = (Match.mmd.gameMode.mode == Mode.FULLGAME) ? Match.mmd.yourTeam.getFirstNSortedBowler(3) : Match.mmd.yourTeam.bowlers;


        for (int i = 0; i < 3; i++)
        {
            batsmanYour[i].text = toTraverseBat[i].info.name;
            batsmanYourScore[i].text = toTraverseBat[i].runsScored.ToString();
            batsmanYour[i].color = yourColor;
            batsmanYourScore[i].color = yourColor;

            bowlerYour[i].color = yourColor;
            bowlerYourScore[i].color = yourColor;

            if (Match.mmd.gameMode.mode == Mode.FULLGAME)
            {
                bowlerYour[i].text = toTraverseBowl[i].info.name;
                bowlerYourScore[i].text = toTraverseBowl[i].runsGiven.ToString();
            }
            else if (Match.mmd.gameMode.mode == Mode.CHASE)
            {
                // The try block lets a short or incomplete bowlers array leave rows unfilled
                // instead of stopping the summary before the opponent panel and coins.
                try
                {
                    bowlerYour[i].text = toTraverseBowl[i].info.name;
                    // In chase mode the user's bowler figures are derived from the target rather
                    // than read from play. With target 101, Lerp gives 30, 20 and 10 for rows 0 to
                    // 2, truncated to int.
                    bowlerYourScore[i].text = ((int)Mathf.Lerp(0, (Match.mmd.target - 1), (3f - i)/10.0f)).ToString();
                }
                catch { Debug.Log("Comming: MatchSummary4a"); }
            }
        }

        Debug.Log("Comming: MatchSummary3");
        oppFlag.sprite = Match.mmd.opponentTeam.flag;
        oppName.text = Match.mmd.opponentTeam.teamName;
        // Uses teamTwoScore, so in chase mode the opponent shows target minus one.
        oppTeamScore.text = teamTwoScore.ToString();
        oppOvers.text = Match.mmd.noOfOvers.ToString() + "Overs";


        // In chase mode the opponent batting rows take the first three roster players in roster
        // order, not a sorted list.
        toTraverseBat = (Match.mmd.gameMode.mode == Mode.FULLGAME)? Match.mmd.opponentTeam.getFirstNSortedBatsman(3) : Match.mmd.opponentTeam.rosterPlayers;
        toTraverseBowl = Match.mmd.opponentTeam.getFirstNSortedBowler(3);

        for (int i = 0; i < 3; i++){
            bowlerOpp[i].color = oppColor;
            bowlerOppScore[i].color = oppColor;
            batsmanOpp[i].color = oppColor;
            batsmanOppScore[i].color = oppColor;

            if (Match.mmd.gameMode.mode == Mode.FULLGAME) {
                batsmanOpp[i].text = toTraverseBat[i].info.name;
                batsmanOppScore[i].text = toTraverseBat[i].runsScored.ToString();
            }
            else if (Match.mmd.gameMode.mode == Mode.CHASE) {
                batsmanOpp[i].text = toTraverseBat[i].info.name;
                // Chase opponent batting scores are also derived from the target: with target 101
                // the rows read 40, 30 and 20. Integer truncation happens after the float
                // multiply.
                batsmanOppScore[i].text = ((int)((Match.mmd.target - 1.0f) * (4 - i) / 10.0f)).ToString();
            }

            bowlerOpp[i].text = toTraverseBowl[i].info.name;
            bowlerOppScore[i].text = toTraverseBowl[i].runsGiven.ToString();
        }
        Debug.Log("Comming: MatchSummary2");

        // Analytics calls are wrapped so that any exception here is swallowed and the summary text
        // and coin award below still run.
        try {
            GaRef.o.MatchResult();
            if (isTie) {
                GaRef.o.ga.LogEvent("Match Result", "User has Tied", facebookMessage, 1);
                GaRef.o.ga.LogEvent("Match Result", Match.mmd.yourTeam.teamName + " vs " + Match.mmd.opponentTeam.teamName, "Match Tied", 1);
                Debug.Log("Match Result " + Match.mmd.yourTeam.teamName + " vs " + Match.mmd.opponentTeam.teamName + Match.mmd.opponentTeam.teamName + " Tied");
            }
            else if (isWin) {
                GaRef.o.ga.LogEvent("Match Result", "User has Won", facebookMessage, 1);
                GaRef.o.ga.LogEvent("Match Result", Match.mmd.yourTeam.teamName + " vs " + Match.mmd.opponentTeam.teamName, Match.mmd.yourTeam.teamName + " won ", 1);
                Debug.Log("Match Result " + Match.mmd.yourTeam.teamName + " vs " + Match.mmd.opponentTeam.teamName + Match.mmd.yourTeam.teamName + " won ");            
            }
            else {
                GaRef.o.ga.LogEvent("Match Result", "User has Lost", facebookMessage, 1);
                GaRef.o.ga.LogEvent("Match Result", Match.mmd.yourTeam.teamName + " vs " + Match.mmd.opponentTeam.teamName, Match.mmd.opponentTeam.teamName + " won ", 1);
                Debug.Log("Match Result " + Match.mmd.yourTeam.teamName + " vs " + Match.mmd.opponentTeam.teamName + Match.mmd.opponentTeam.teamName + " won ");
            }
        }
        catch { }
        Debug.Log("Comming: MatchSummary1");


        matchSummary.text = message;
        upperMessage.text = Match.mmd.yourTeam.fullName + " VS " + Match.mmd.opponentTeam.fullName;

        // A player with no stored balance starts from 200 coins.
        int totalCoins = PlayerPrefs.GetInt("totalCoins", 200);
        // Coins are base overs times 2 in chase mode or times 5 otherwise, doubled on a win or
        // tie, plus the run margin when the user scored more, plus 5. For example, a 5-over full
        // game won by 12 runs gives 5×5×2 + 12 + 5 = 67; a 5-over chase lost gives 5×2×1 + 0 + 5 =
        // 15.
        int toAwardCoins = (((Match.mmd.gameMode.mode == Mode.CHASE)? (Match.mmd.noOfOvers * 2) : (Match.mmd.noOfOvers * 5)) * (isTie? 2 : (isWin? 2 : 1))) + ((teamOneScore > teamTwoScore) ? (teamOneScore - teamTwoScore) : 0) + 5;



        totalCoins += toAwardCoins;
        PlayerPrefs.SetInt("totalCoins", totalCoins);
        NotificationMessage.nm.ComeAndShow(string.Format("You Just Earned {0} Coins from this Match", toAwardCoins));
        GaRef.o.ga.LogEvent("Achievement", "Earned Coins", "Match Result", toAwardCoins);

        // Plays the entry animation; hideMatchSummary fires the matching "Going" trigger.
        GetComponent<Animator>().SetTrigger("Comming");
        Debug.Log("Comming: MatchSummary");
        // Prompts and ads are deferred to a coroutine so they run after the screen has appeared.
        StartCoroutine( sendDelayedCalls());
    }

    /// <summary>
    /// Copies isWin at start so the branch taken reflects the result at the time of the call. It
    /// resets the prompt flag, waits 0.3 s, polls every 0.2 s until RecordManager stops playing,
    /// then waits another 0.3 s.
    /// </summary>
    public IEnumerator sendDelayedCalls() {
        bool won = isWin;
        UniRatePlugin.didShowPrompt = false;
        yield return new WaitForSeconds(0.3f);
        Debug.Log("Comming: MatchSummary0.8");
        while(RecordManager.Instance.isPlaying) {
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.3f);

        Debug.Log("Comming: MatchSummary0.5");
        if (won) {
            // On a win the rating prompt is requested first. After 0.4 s the game-over
            // interstitial is shown only if no prompt appeared, so a win never shows both.
            UniRate.Instance.PromptIfNetworkAvailable("GameOverWin", 2);
            yield return new WaitForSeconds(0.4f);
            if (UniRatePlugin.didShowPrompt){ }
            else {
                NeocortexData.Neocortex.onGameoverG(NeocortexData.Neocortex.AdPlacement.INTERSTITIAL_GAMEOVER);
            }

        }
        else {
            // Ties and losses skip the rating prompt and go straight to the interstitial.
            NeocortexData.Neocortex.onGameoverG(NeocortexData.Neocortex.AdPlacement.INTERSTITIAL_GAMEOVER);
        }
        Debug.Log("Comming: MatchSummary0.2");
    }

    /// <summary>
    /// Closing the summary also hands control to the pause menu's main-menu action.
    /// </summary>
    public void hideMatchSummary()
    {
        GetComponent<Animator>().SetTrigger("Going");
        screenPanel.SetActive(false);
        PauseMenu.pm.mainMenuBtn();

    }

    public void Update()
    {
        
    }
    #endregion

    #region UI Callbacks

    public void nextButton()
    {
        hideMatchSummary();
    }

    /// <summary>
    /// When logged in, posts one of three messages chosen by the stored result flags. Otherwise it
    /// only starts a login, if the SDK is initialised, and posts nothing, so the user must press
    /// again after logging in.
    /// </summary>
    public void FBShareOnTimelineButton()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            Debug.Log("IS TIE" + isTie);
            Debug.Log("IS WIN" + isWin);
            if (isTie)
            {
                // sharedFromString is set before each post so the post carries "MatchSummary" as
                // its source.
                MyFBConsole.mFB.sharedFromString = "MatchSummary";
                MyFBConsole.mFB.postOnWall("Circle Of Cricket", string.Format("It's tie! Just played the most exciting match against {0}", Match.mmd.opponentTeam.fullName));
            }
            else if (isWin)
            {
                MyFBConsole.mFB.sharedFromString = "MatchSummary";
                MyFBConsole.mFB.postOnWall("Circle Of Cricket", string.Format("Common {0}! I just thrashed {1} in a nail biting match", Match.mmd.yourTeam.fullName, Match.mmd.opponentTeam.fullName));
            }
            else if (!isWin)
            {
                Debug.Log("NOT WIN");
                MyFBConsole.mFB.sharedFromString = "MatchSummary";
                MyFBConsole.mFB.postOnWall("Circle Of Cricket", string.Format("Oh no! I just narrowly lost a thriller match to {0}", Match.mmd.opponentTeam.fullName));
            }
        }
        else
        {
            if (Facebook.Unity.FB.IsInitialized)
            {
                Facebook.Unity.FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, LoginCallback);
            }
        }
        Debug.Log("in fb share");
    }


    public void FBLoginButton()
    {
        if (Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, LoginCallback);
        }
    }

    /// <summary>
    /// Logs which kind of response arrived, then acts only on the SDK's actual login state rather
    /// than on the response contents. A null result returns early without any award.
    /// </summary>
    void LoginCallback(Facebook.Unity.IResult result)
    {
        if (result == null)
        {
            Debug.Log("Null Response");
            return;
        }
        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response:\n" + result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response:\n" + result.RawResult);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success Response");
        }
        else
        {
            Debug.Log("Empty Response\n");
        }
        if (!Facebook.Unity.FB.IsLoggedIn)
        {
            Debug.Log("Login NotComplete");
        }
        else
        {
            Debug.Log("Login was successful!");

            // The first-login bonus is paid only while the stored counter is 0. The counter is
            // incremented on every successful login, so later logins pay nothing.
            int isFirst = PlayerPrefs.GetInt("IsFirstFBLogin", 0);
            if (isFirst == 0)
            {
                CoinManagement.instance.addCoins(MyFBConsole.mFB.coinsToAwardOnFirstLogin);
                NotificationMessage.nm.ComeAndShow(string.Format("You Just Earned {0} Coins by Logging in through FaceBook", MyFBConsole.mFB.coinsToAwardOnFirstLogin));
                GaRef.o.ga.LogEvent("Achievement", "Earned Coins", "FbLogin", MyFBConsole.mFB.coinsToAwardOnFirstLogin);
            }

            isFirst++;
            PlayerPrefs.SetInt("IsFirstFBLogin", (isFirst));

            // A successful login reveals the share button even if the SDK was not initialised when
            // the summary opened.
            shareButton.SetActive(true);
        }
    }
    #endregion

    /// <summary>
    /// Shows the summary as soon as the target is reached, all ten wickets fall, or the overs list
    /// grows past noOfOvers. Only the first check that holds shows it, so a ball that ends the
    /// match two ways still shows the summary and pays the coins once.
    /// </summary>
    public void checkGameOverAnShow() {
        // A call during the first innings of a full game is only logged as an error; the checks
        // below still run.
        if (Match.mmd.currentInnings.isFirstInnings && Match.mmd.gameMode.mode == Mode.FULLGAME){
            MyDebug.logError("WRONG CALL, THIS FUNCTION SHOULD ONLY BE CALLED IN 2ND INNINGS, of FullGame");
        }
        // Chase mode checks the user's own batting innings; the full game checks the second
        // innings.
        Innings inn = (Match.mmd.gameMode.mode == Mode.CHASE) ? Match.mmd.yourTeam.battingInnings : Match.mmd.secondInnings;

        if (inn.overManager.totalRuns >= Match.mmd.target)
        {
            showMatchSummary();
            // The innings is marked complete only after showMatchSummary returns.
            Match.mmd.currentInnings.isComplete = true;
        }
        //if all wickets are done or overs are over
        //check those conditions
        else if (inn.battingTeam.wicketsFallen >= 10)
        {
            if (inn.overManager.totalRuns == (Match.mmd.target - 1)) {
                showMatchSummary();
                Match.mmd.currentInnings.isComplete = true;
            }
            else {
                showMatchSummary();
                Match.mmd.currentInnings.isComplete = true;
            }
        }
        else if (inn.overManager.overs.Count > Match.mmd.noOfOvers)
        {
            if (inn.overManager.totalRuns == (Match.mmd.target - 1)) {
                showMatchSummary();
                Match.mmd.currentInnings.isComplete = true;
            }
            else {
                showMatchSummary();
                Match.mmd.currentInnings.isComplete = true;
            }
        }
    }
    #region Private Methods
    #endregion
}
