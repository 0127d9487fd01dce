/*
 * Each frame, pins this object to the camera's bottom-right corner at its current camera depth.
 */
using UnityEngine;

public class AnchorSpriteToDownRight : MonoBehaviour {

	public Camera cam;
	void Start () {
	}
	
	void Update () {
		transform.position = cam.ViewportToWorldPoint(new Vector3(1,0,Mathf.Abs(transform.position.z-cam.transform.position.z)));
	}
}
