/*
 * Moves the object back and forth along a short diagonal around its starting local position. One
 * angle drives the motion, and it advances 50 degrees per second.
 */
using UnityEngine;

public class BGAnimation : MonoBehaviour {
	
	private Vector3 initialPosition;
	private float startHeight;
	private float maxUpandDown = 1f;
	private float speed = 50.0f;
	private float angle1 = -90f;
	private float angle2 = -90f;
	private float angle3 = -90f;
	
	private float toRadians = Mathf.Deg2Rad;
	// Use this for initialization
	private void  Start (){
		startHeight = transform.localPosition.y;
		initialPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	private void  Update (){
		
		angle1 += speed*Time.deltaTime;
		
		if(angle1 > 300){
			angle1 = angle1 - 360f;
		}
		
		
		// Both axes share one sine, so x peaks at 0.5/30 ≈ 0.017 while y peaks at 0.2/30 ≈ 0.0067,
		// and one full swing takes 360/50 = 7.2 seconds.
		gameObject.transform.localPosition = initialPosition + new Vector3(
			(maxUpandDown/2)*Mathf.Sin(angle1*toRadians)/30,
			(maxUpandDown/5)*Mathf.Sin(angle1*toRadians)/30,
			0);
		
		
	}
}
