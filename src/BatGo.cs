/*
 * Except during record playback, forces the bat's local rotation to one fixed pose every frame,
 * overriding any other rotation.
 */
using UnityEngine;

public class BatGo : MonoBehaviour {

	public static BatGo batGo;

	// Use this for initialization
	public void Awake () {
		batGo = this;
	}

	public void Update () {
		if(!RecordManager.Instance.isPlaying){
			this.transform.localRotation = Quaternion.Euler(new Vector3(-110.012f,-9.061f,-144.938f));
		}
	}
}
