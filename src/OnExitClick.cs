using UnityEngine;

/// <summary>
/// The back key on the main menu asks before leaving: it shows the exit popup, whose yes button
/// is LoadGameMenu.gameExit.
/// </summary>
public class OnExitClick : MonoBehaviour {

	public static OnExitClick instance;

	public GameObject exitPopup;

	void Awake () {
		instance = this;
	}

	public void OnExitClicked () {
		exitPopup.SetActive (true);
	}
}
