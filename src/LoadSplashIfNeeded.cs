/*
 * Loads scene index 0 during Awake when AllPlayerData.apd is null.
 */
using UnityEngine;

public class LoadSplashIfNeeded : MonoBehaviour {

	void Awake () {
	    
		if (AllPlayerData.apd == null)
		{
			Application.LoadLevel(0);

		}
	}
}
