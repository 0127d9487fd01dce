using UnityEngine;

/// <summary>
/// Drives the DriveShot animation parameters every frame so the shot can be previewed on its own.
/// </summary>
public class AnimationTestPlay : MonoBehaviour {

	public Animator an;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<DriveShot> ().setAnimationParameter ();

	}
}
