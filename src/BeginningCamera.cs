/*
 * Static handle that shows or hides this object by toggling its active state.
 */
using UnityEngine;

public class BeginningCamera : MonoBehaviour {

	public static BeginningCamera instance;

	public void Awake(){
		instance = this;
	}

	public void Hide(){
		this.gameObject.SetActive(false);
	}

	public void Show(){
		this.gameObject.SetActive(true);
	}
}
