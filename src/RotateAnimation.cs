using UnityEngine;

public class RotateAnimation : MonoBehaviour 
{
	/// <summary>
	/// Turns around axis in local space at speed degrees per second.
	/// </summary>
	public Vector3 axis;
	public float speed;

	// Update is called once per frame
	void Update () 
	{
		transform.Rotate (axis, speed * Time.deltaTime);
	}
}
