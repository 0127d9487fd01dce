using UnityEngine;
using System.Collections;

/// <summary>
/// Fades this object's CanvasGroup in or out. A hide turns instantHideThis off at once, and a show
/// turns it back on only when the fade-in ends.
/// </summary>
public class HideByAlpha : MonoBehaviour {

	CanvasGroup cg;
	float hidingIn;
	float showingIn = 1;

	public GameObject instantHideThis;

	float showTimeElapsed = 1.1f;
	float hideTimeLeft = -0.1f;

	/// <summary>
	/// While a hide runs the object stays active, so a running fade decides the answer before
	/// activeSelf is checked.
	/// </summary>
	public bool IsShown{
		get{
			if(hideCoroutineRunning){
				return false;
			}

			if(showCoroutineRunning){
				return true;
			}

			return gameObject.activeSelf;
		}
	}

	void Start(){

	}

	void Update(){

	}


	bool hideCoroutineRunning = false;
	public bool showCoroutineRunning = false;

	/// <summary>
	/// Each 0.05 s step lowers hideTimeLeft from time toward zero, and alpha is hideTimeLeft / time. With time 1 this is
	/// about 20 steps before the object is deactivated.
	/// </summary>
	public void hide (float time){
		Debug.Log ("MMJHNN   HHHHIDE");
		if (!hideCoroutineRunning && IsShown) {
			// A show still fading in is stopped, as switching the object off would end it unfinished.
			StopAllCoroutines ();
			showCoroutineRunning = false;
			hidingIn = time;
			hideTimeLeft = time;

			instantHideThis.SetActive (false);

			cg = GetComponent<CanvasGroup> ();
			gameObject.SetActive (true);
			StartCoroutine (hidingCoroutine ());
		}
	}

	IEnumerator hidingCoroutine(){

		hideCoroutineRunning = true;

		while (true) {
			hideTimeLeft -= 0.05f;

			cg.alpha = Mathf.Clamp01 (hideTimeLeft / hidingIn);

			if (hideTimeLeft < 0) {
				gameObject.SetActive (false);
				break;
			}
			yield return new WaitForSeconds (0.05f);
		}

		hideCoroutineRunning = false;
	}


	public void show(float time){
		if (!showCoroutineRunning && !IsShown) {
			// A hide still fading out is stopped, so it cannot switch the object off.
			StopAllCoroutines ();
			hideCoroutineRunning = false;
			showingIn = time;
			showTimeElapsed = 0;
			gameObject.SetActive (true);

			cg = GetComponent<CanvasGroup> ();
			cg.alpha = 0;

			StartCoroutine (showingCoroutine ());
		}
	}

	IEnumerator showingCoroutine(){
		showCoroutineRunning = true;

		while (true) {
			showTimeElapsed += 0.05f;

			cg.alpha = Mathf.Clamp01 (showTimeElapsed / showingIn);

			if (showTimeElapsed > showingIn) {
				instantHideThis.SetActive (true);
				break;
			}
			yield return new WaitForSeconds (0.05f);
		}

		showCoroutineRunning = false;
	}

}
