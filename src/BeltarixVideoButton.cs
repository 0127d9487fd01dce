using UnityEngine;

/// <summary>
/// Start and Update are both empty, so this component has no runtime behaviour.
/// </summary>
public class BeltarixVideoButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
