using UnityEngine;

public class UmpireCamAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Resets playback speed each time it is enabled, since other code may change animator speeds.
    /// </summary>
    void OnEnable()
    {
        gameObject.GetComponent<Animator>().speed = 1;
    }

}
