using UnityEngine;


/// <summary>
/// Turns a character's head toward the ball through the joint override, only while enabled.
/// </summary>
public class HeadTowardsBall : MonoBehaviour {

	public LateUpdateJointTransform headJoint;

	// Use this for initialization
	public void Awake () {
		
	}

	public void OnEnable() {
		headJoint.updateRotation = true;
	}
	
	public void OnDisable() {
		headJoint.updateRotation = false;
	}
	
	// Update is called once per frame
	public void Update () {
		
		// The extra Euler rotation aligns the head bone's own axes with LookRotation's forward
		// direction.
		headJoint.rotation = Quaternion.LookRotation(BallInformationHolder.ballInfo.transform.position - headJoint.transform.position)* Quaternion.Euler(0.0f, 270.0f, 270.0f);
	}
}
