/*
 * One row of the bowler selection panel. Awake binds six child Text labels by order.
 * setData(Player) derives a style label from the bowler-type flags and turn range, works out overs
 * left, speed, turn and economy, and remembers the player. buttonPressed forwards taps to
 * BowlerSelectionCard.bosc, which calls selectVisually and unSelectVisually to swap label colours
 * and the bar sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlerSelectionCardItem: MonoBehaviour
{
	public RectTransform rectTransform;
	public Text playerName;
	public Text oversLeft;
	public Text speed;
	public Text turnSwing;
	public Text style;
	public Text er;

	/// <summary>
	/// Each colour array needs six entries, matched by index to the labels in Awake's order.
	/// </summary>
	public Color[] unSelected;
	public Color[] selected;

	public Sprite selectedBar;
	public Sprite unSelectedBar;



	/// <summary>
	/// Set only by setData(Player). The string overload leaves it unchanged.
	/// </summary>
	public Player player;

	// Use this for initialization
	void Awake()
	{
		rectTransform = GetComponent <RectTransform>();
		Text[] allText = GetComponentsInChildren <Text>();
		playerName = allText[0];
		oversLeft = allText[1];
		speed = allText[2];
		turnSwing = allText[3];
		style = allText[4];
		er = allText[5];
	}


	public void setData(string playerName, string oversLeft, string speed, string turnSwing, string style, string er)
	{
		this.playerName.text = playerName;
		this.oversLeft.text = oversLeft ;
		this.speed.text = speed;
		this.turnSwing.text = turnSwing;
		this.style.text = style;
		this.er.text = er;

	}

	public void setData(Player p)
	{
		string bowlingStyle = string.Empty;

		// The flags are checked in the order spin, fast, then isSFastBowler, so spin wins if more
		// than one is set. With none set, the style stays empty.
		if (p.info.ability.isSpinBowler)
		{
			// maxTurn must exceed 0.25 and outweigh minTurn in magnitude. For example, min -0.1
			// and max 0.4 give Off Spin; min -0.5 and max 0.3 give Leg Spin; min -0.2 and max 0.2
			// fall through to plain "Spin".
			if (p.info.ability.maxTurn > 0.25f && Mathf.Abs(p.info.ability.minTurn) < p.info.ability.maxTurn)//i.e. max turn is towards off, and min turn is towards leg
			{
				bowlingStyle = "Off Spin";
			}
			else if (p.info.ability.minTurn < -0.25f && Mathf.Abs(p.info.ability.minTurn) > p.info.ability.maxTurn)//i.e. max turn is towards off, and min turn is towards leg
			{
				bowlingStyle = "Leg Spin";
			}
			else
			{
				bowlingStyle = "Spin";
			}
		}
		else if (p.info.ability.isFastBowler)
		{
			if (p.info.ability.maxTurn > 0.25f && Mathf.Abs(p.info.ability.minTurn) < p.info.ability.maxTurn)//i.e. max turn is towards off, and min turn is towards leg
			{
				bowlingStyle = "In Swing Med";
			}
			else if (p.info.ability.minTurn < -0.25f && Mathf.Abs(p.info.ability.minTurn) > p.info.ability.maxTurn)
			{
				bowlingStyle = "Out Swing Med";
			}
			else
			{
				bowlingStyle = "Med Fast";
			}
		}

		else if (p.info.ability.isSFastBowler)
		{
			if (p.info.ability.maxTurn > 0.25f && Mathf.Abs(p.info.ability.minTurn) < p.info.ability.maxTurn)//i.e. max turn is towards off, and min turn is towards leg
			{
				bowlingStyle = "In Swing Fast";
			}
			else if (p.info.ability.minTurn < -0.25f && Mathf.Abs(p.info.ability.minTurn) > p.info.ability.maxTurn)
			{
				bowlingStyle = "Out Swing Fast";
			}
			else
			{
				bowlingStyle = "Fast";
			}
		}

		// Speed is maxBowlingSpeed * 3.6, so 40 shows "144". Turn is the turn range times 2.5, so
		// max 0.6 and min -0.2 give 0.8 * 2.5 = "2". Economy is runs per six valid balls, so 30
		// runs off 24 balls shows "7.50", and it is blank with no valid balls.
		setData(p.info.name, (Match.mmd.overLimitPerBowler - p.oversBowled).ToString(), (p.info.ability.maxBowlingSpeed * 3.6f).ToString("F0"), (Mathf.Abs(p.info.ability.maxTurn - p.info.ability.minTurn) * 5f / 2f).ToString("F0"), bowlingStyle, (p.totalValidBallsBowled > 0) ? (p.runsGiven * 6f / p.totalValidBallsBowled).ToString("F2") : string.Empty);

		player = p;
	}

	public void buttonPressed()
	{
		//return if over limit has reached
		if (Match.mmd.overLimitPerBowler - player.oversBowled <= 0)
		{
			return;
		}


		BowlerSelectionCard.bosc.playerButtonPressed(this);
	}




	public void selectVisually()
	{
		playerName.color = selected[0];
		oversLeft.color = selected[1];
		speed.color = selected[2];
		turnSwing.color = selected[3];
		style.color = selected[4];
		er.color = selected[5];
		// Expects an Image component on the same GameObject as the row.
		GetComponent <Image>().sprite = selectedBar;
	}

	public void unSelectVisually()
	{
		playerName.color = unSelected[0];
		oversLeft.color = unSelected[1];
		speed.color = unSelected[2];
		turnSwing.color = unSelected[3];
		style.color = unSelected[4];
		er.color = unSelected[5];
		GetComponent <Image>().sprite = unSelectedBar;

	}



}
