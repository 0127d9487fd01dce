/*
 * Each LateUpdate either forces the stored position and rotation onto the transform or copies the
 * transform's values back, chosen per flag, so overrides land after animation has posed the joint.
 */
using UnityEngine;



public class LateUpdateJointTransform : MonoBehaviour {

	public Vector3 eularRotation
	{
		get { return rotation.eulerAngles; }
		set { rotation = Quaternion.Euler(value); }
	}
	
	public Vector3 position;
	public Quaternion rotation;
	
	public bool updatePosition;
	public bool updateRotation;
	
	// Update is called once per frame
	void LateUpdate () {
		// With a flag off, the stored value keeps tracking the transform, so turning the flag on
		// starts from the current pose rather than an old one.
		if(updatePosition)
		{
			transform.position = position;	
		}
		else
		{
			position = transform.position;
		}
		
		if(updateRotation)
		{
			transform.rotation = rotation;
		}	
		else
		{
			rotation = transform.rotation;
		}	
	}
}
