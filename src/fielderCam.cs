using UnityEngine;

/// <summary>
/// The fielder camera. Before each ball it moves to one of its view points picked at random, so
/// the fielding shots do not all look alike; while it is the live camera it watches the ball.
/// </summary>
public class fielderCam : MonoBehaviour {

	public static fielderCam fc;

	public Transform[] viewPoints;

	void Awake () {
		fc = this;
	}

	public void generateNewRandom () {
		transform.position = viewPoints [Random.Range (0, viewPoints.Length)].position;
	}

	void LateUpdate () {
		transform.LookAt (BallInformationHolder.ballInfo.transform);
	}
}
