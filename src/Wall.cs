/*
 * Sets justHit when the ball collides with this wall; nothing here clears it.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
	public bool justHit;
	public void OnCollisionEnter(Collision col)
	{
		// Only the collider whose transform is the ball's counts.
		if(col.collider.transform == BallInformationHolder.ballInfo.transform)
		{
			MyDebug.log("BOUNDARY WALL COLIDED WITH BALL ");
			justHit = true;
		}
	}
}
