using UnityEngine;

/// <summary>
/// The pop-ups shown with the umpire's signals. Each pop hides the others first, so a no-ball
/// followed by a free hit shows one at a time; hideAllAnimations clears them once the signals end.
/// </summary>
public class UmpireDecisionPops : MonoBehaviour {

	public static UmpireDecisionPops instance;

	public GameObject fourPop;
	public GameObject sixPop;
	public GameObject noBallPop;
	public GameObject freeHitPop;
	public GameObject outPop;
	public GameObject widePop;

	void Awake () {
		instance = this;
	}

	public void popFOUR () {
		pop (fourPop);
	}

	public void popSIX () {
		pop (sixPop);
	}

	public void popNOBALL () {
		pop (noBallPop);
	}

	public void popFREEHIT () {
		pop (freeHitPop);
	}

	public void popOUT () {
		pop (outPop);
	}

	public void popWIDE () {
		pop (widePop);
	}

	public void hideAllAnimations () {
		fourPop.SetActive (false);
		sixPop.SetActive (false);
		noBallPop.SetActive (false);
		freeHitPop.SetActive (false);
		outPop.SetActive (false);
		widePop.SetActive (false);
	}

	void pop (GameObject popUp) {
		hideAllAnimations ();
		popUp.SetActive (true);
	}
}
