using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A team's rank, wins, losses and matches as shown on the toss screen.
/// </summary>
public class TeamStatsViewInfo : MonoBehaviour {

	public Text rankText;
	public Text winsText;
	public Text lossesText;
	public Text matchesText;

	public void set (int rank, int wins, int losses, int matches) {
		rankText.text = rank.ToString ();
		winsText.text = wins.ToString ();
		lossesText.text = losses.ToString ();
		matchesText.text = matches.ToString ();
	}
}
