/*
 * Each frame, places this object where a ray from the ball along the light's forward direction
 * meets the plane y = projectAtY, producing a ground shadow.
 */
using UnityEngine;

public class BallShadow : MonoBehaviour {

	public Transform lightDirection;
	public float projectAtY =0.02f;

	private Vector3 pt = Vector3.zero;
	private Vector3 a = Vector3.zero;
	private Vector3 b = Vector3.zero;

	// Use this for initialization
	void Start () {
		lightDirection = LightDirectionForShadow.instance.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(BallInformationHolder.ballInfo == null){
			return;
		}

		lightDirection = LightDirectionForShadow.instance.transform;
		a = BallInformationHolder.ballInfo.transform.position;
		b = lightDirection.forward.normalized;
		pt.y = projectAtY;
		// Solves a + t*b for y = projectAtY, with t = (projectAtY - a.y) / b.y. For example, a
		// ball at (0,2,0) with light forward (0,-0.707,0.707) lands at z = 1.98.
		pt.z = (a.z*b.y - a.y*b.z + projectAtY * b.z)/b.y;
		pt.x = (a.x*b.y - a.y*b.x + projectAtY * b.x)/b.y;
		transform.position = pt;
	}
}
