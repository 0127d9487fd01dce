/*
 * One batting row of the scorecard. Awake binds eight child Text labels by their order in the
 * hierarchy. setData(Player) turns a player's dismissal or not-out state and batting figures into
 * strings. The string overload then writes those strings to the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattingScoreCardItem: MonoBehaviour
{
	public RectTransform rectTransform;
	public Text playerName, playerStatusText1, playerStatusText2;
	public Text runs, balls, fours, sixes, strikeRate;


	// Use this for initialization
	void Awake()
	{
		// The prefab must hold at least eight Text children in this exact order (name, two status
		// lines, runs, balls, fours, sixes, strike rate), or the indexing below throws.
		rectTransform = GetComponent <RectTransform>();
		Text[] allText = GetComponentsInChildren <Text>();
		playerName = allText[0];
		playerStatusText1 = allText[1];
		playerStatusText2 = allText[2];
		runs = allText[3];
		balls = allText[4];
		fours = allText[5];
		sixes = allText[6];
		strikeRate = allText[7];
	}


	public void setData(string playerName, string playerStatusText1, string playerStatusText2, string runs, string balls, string fours, string sixes, string strikeRate)
	{
		this.playerName.text = playerName;
		this.playerStatusText1.text = playerStatusText1 ;
		this.playerStatusText2.text = playerStatusText2;
		this.runs.text = runs;
		this.balls.text = balls;
		this.fours.text = fours;
		this.sixes.text = sixes;
		this.strikeRate.text = strikeRate;
	}

	public void setData(Player p)
	{
		if (p.isOut)
		{
			BallChar balltoPlayer = p.deliveryWhichGotUOut;
			string outString = string.Empty;
			string out2ndString = string.Empty;

			// Any outType other than CATCH, BOLD or RUNOUT leaves both status lines empty.
			if (balltoPlayer.outType == OUT_TYPE.CATCH)
			{
				outString = "c    " + balltoPlayer.fieldedBy.info.name;
				out2ndString = (balltoPlayer.bowler == null) ? " " : "b    " + balltoPlayer.bowler.info.name;
			}
			else if (balltoPlayer.outType == OUT_TYPE.BOLD)
			{
				outString = "bold";
				out2ndString = (balltoPlayer.bowler == null) ? " " : "b    " + balltoPlayer.bowler.info.name;     
			}
			else if (balltoPlayer.outType == OUT_TYPE.RUNOUT)
			{ 
				outString = "run out";
				out2ndString = "t    " + balltoPlayer.fieldedBy.info.name;
			}

            // Strike rate is runs per 100 balls with no decimals, e.g. 45 runs off 30 balls gives
            // 45 * 100 / 30 = 150, shown as "150". With zero balls faced it is left blank rather
            // than divided.
            setData(p.info.name, outString , out2ndString, p.runsScored.ToString(), p.ballsFaced.ToString(), p.foursHit.ToString(), p.sixesHit.ToString(), (p.ballsFaced > 0) ? (p.runsScored * 100f / p.ballsFaced).ToString("F0") : string.Empty);
		                      
		}
		else
		{
			string notOutString = string.Empty;
			string out2ndString = string.Empty;
			// Only the roles "Batsman0" and "Runner1" count as batting at the crease. "Batsman0"
			// also gets the "*" marker.
			if (p.playerRole == "Batsman0")
			{
				notOutString = "Not Out";
				out2ndString = "*";

			}
			else if (p.playerRole == "Runner1")
			{
				notOutString = "Not Out";
                out2ndString = string.Empty;
			}

			if (p.playerRole == "Batsman0" || p.playerRole == "Runner1")
			{
                setData(p.info.name, notOutString , out2ndString, p.runsScored.ToString(), p.ballsFaced.ToString(), p.foursHit.ToString(), p.sixesHit.ToString(), (p.ballsFaced > 0) ? (p.runsScored * 100f / p.ballsFaced).ToString("F0") : string.Empty);
			}
			else
			{
				// Any other player who is not out shows only their name, with every figure blank.
				setData(p.info.name, string.Empty , string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
			}
		}
	}
}
