/*
 * Decides whether a ball has reached the boundary. It does so when a boundary Wall has reported a
 * hit, or when the ball is farther than StadiumBoundaryRadius from the centre horizontally while
 * under 3 units high. A positive answer clears every wall's justHit flag, so the same hit is not
 * reported twice.
 */
using UnityEngine;

public class Stadium : MonoBehaviour {

	public static Stadium instance;
	public float StadiumBoundaryRadius;

	public Transform boundaryCenterTransform;
	public Wall[] boundingWalls;

	Vector2 stadiumCenter, ballPointPos;
	public float pitchBounceFactor = 0.7f;

	void Awake(){
		instance = this;
	}

	void Start () {
		// Replaces any Inspector value with 0.7 at start.
		pitchBounceFactor = 0.7f;
	}

	public void resetWalls(){
		foreach(Wall w in boundingWalls){
			w.justHit = false;
		}
	}

	public bool isInBoundary(Transform t)
	{
		foreach(Wall w in boundingWalls){
			if(w.justHit){
				resetWalls();
				return true;
			}
		}
		
		stadiumCenter.x = boundaryCenterTransform.position.x;
		stadiumCenter.y = boundaryCenterTransform.position.z;
		ballPointPos.x = t.position.x;
		ballPointPos.y = t.position.z;
		
		if(Vector2.Distance(stadiumCenter, ballPointPos) > StadiumBoundaryRadius){
			if(t.position.y < 3){
				resetWalls();
				return true;
			}
		}
		else
		{
			
		}

		return false;
	}
}
