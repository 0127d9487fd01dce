/*
 * One bowling row. Awake binds eight child Text labels by order. setData(Player) shows only the
 * name for a player with no overs. Otherwise it shows overs, runs, wickets and economy, with
 * maidens, no-balls and wides written as "0".
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlingScoreCardItem: MonoBehaviour
{
	public RectTransform rectTransform;
	public Text playerName;
	public Text overs;
	public Text maidens;
	public Text runs;
	public Text wickets;
	public Text nb;
	public Text wd;
	public Text er;


	// Use this for initialization
	void Awake()
	{
		// At least eight Text children are required, in the order of the fields above.
		rectTransform = GetComponent <RectTransform>();
		Text[] allText = GetComponentsInChildren <Text>();
		playerName = allText[0];
		overs = allText[1];
		maidens = allText[2];
		runs = allText[3];
		wickets = allText[4];
		nb = allText[5];
		wd = allText[6];
		er = allText[7];
	}


	public void setData(string playerName, string overs, string maidens, string runs, string wickets, string nb, string wd, string er)
	{
		this.playerName.text = playerName;
		this.overs.text = overs;
		this.maidens.text = maidens;
		this.runs.text = runs;
		this.wickets.text = wickets;
		this.nb.text = nb;
		this.wd.text = wd;
		this.er.text = er;
	}

	public void setData(Player p)
	{
		if (p.oversBowled <= 0)
		{
			setData(p.info.name, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
		}
		else
        {
			overs.text = p.oversBowled.ToString();
			// Economy is runs times six over valid balls to two decimals, e.g. 25 runs off 18
			// balls gives 8.33. It is blank when no valid balls are recorded.
			setData(p.info.name, p.oversBowled.ToString(), "0", p.runsGiven.ToString(), p.wicketsTaken.ToString(), "0", "0", (p.totalValidBallsBowled > 0) ? (p.runsGiven * 6f / p.totalValidBallsBowled).ToString("F2") : string.Empty);
		}
	}
}
