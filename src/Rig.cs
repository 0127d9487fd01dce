/*
 * Rig turns the shoulder toward the target in LateUpdate while rigCheck is set, after animation
 * has posed it. On each left mouse release it steps i through the Animation component's clips,
 * wrapping to 0, and plays that clip.
 */
using UnityEngine;

[System.Serializable]
public class BoneConstraints{

	Transform bone;
	Vector3 axis;
	float minValue,maxValue;
}

public class Rig : MonoBehaviour {
	private BoneConstraints Arm, ShoulderUpDown;

	public Transform shoulder,target;
	public bool rigCheck;

	int i = 0;

	void Start () {
	
	}

	void LateUpdate () {
		if (rigCheck) {
			shoulder.LookAt (target);
		}
	}

	void Update(){

		if (Input.GetMouseButtonUp (0)) {
			Debug.Log ("UP" + GetComponent<Animation> ().GetClipCount () + ":::" + i);

			i++;

			if (i >= GetComponent<Animation> ().GetClipCount ()) {
				i = 0;
			}

			int j = 0;

			foreach (AnimationState animation in GetComponent<Animation> ()) {
				if (j == i) {
					GetComponent<Animation> ().Play (animation.name);
				}

				j++;
			}
		}
	}

}
