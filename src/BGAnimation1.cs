using UnityEngine;

public class BGAnimation1 : MonoBehaviour {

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
	}
	
	// Update is called once per frame
	private void  Update (){
		
		angle1 += speed*Time.deltaTime;
		
		if(angle1 > 300){
			angle1 = angle1 - 360f;
		}
		// Sets the absolute local position with no base offset: up to 0.2 on x and about 0.11 on
		// y, while local z is kept.
		gameObject.transform.localPosition = new Vector3(
			(maxUpandDown/5)*Mathf.Sin(angle1*toRadians),
			(maxUpandDown/9)*Mathf.Sin(angle1*toRadians),
			transform.localPosition.z);
		
		
	}
}
