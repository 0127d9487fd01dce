/*
 * Aims the camera at the ball each frame and zooms in as the ball moves farther away.
 */
using UnityEngine;

public class WatchTarget : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
			
		transform.LookAt (BallInformationHolder.ballInfo.myTransform);
		
		// At 30 units or nearer the view is 20 degrees, and at 80 or more it is 5; at 55, t is
		// 0.5, giving 12.5.
		GetComponent<Camera>().fieldOfView = Mathf.Lerp(5.0f, 20.0f, ((50.0f - (Mathf.Clamp(Vector3.Distance(BallInformationHolder.ballInfo.myTransform.position, transform.position), 30.0f, 80.0f) - 30.0f)) / 50.0f));
	}
}
