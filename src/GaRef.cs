/*
 * Sends one fixed screen name per method to the analytics tracker held in ga; callers reach the
 * component through the static o, which Awake sets.
 */
using UnityEngine;

/// <summary>
/// Holds the analytics tracker in ga and reports each screen the player reaches to it.
/// </summary>
public class GaRef : MonoBehaviour {

	/// <summary>
	/// Set by each Awake, so it points at the instance that woke last and stays null until one has.
	/// </summary>
	public static GaRef o;

	public GoogleAnalyticsV3 ga;

	void Awake () {
		o = this;
	}

	public void MainMenu () {
		ga.LogScreen ("Main Menu");
	}

	public void TeamSelection () {
		ga.LogScreen ("Team Selection");
	}

	public void Settings () {
		ga.LogScreen ("Settings");
	}

	public void ModeSettings () {
		ga.LogScreen ("Mode Settings");
	}

	public void Store () {
		ga.LogScreen ("Store");
	}

	public void HelpScreen () {
		ga.LogScreen ("Help Screen");
	}

	public void PlayingScreen () {
		ga.LogScreen ("Playing Screen");
	}

	public void PauseScreen () {
		ga.LogScreen ("Pause Screen");
	}

	public void MatchResult () {
		ga.LogScreen ("Match Result");
	}

	public void TossScreen () {
		ga.LogScreen ("Toss Screen");
	}

	public void InningComplete () {
		ga.LogScreen ("Inning Complete");
	}
}
