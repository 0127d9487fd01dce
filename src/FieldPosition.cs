using UnityEngine;

/// <summary>
/// One fielding spot of a FieldArrangement; player is the fielder who takes it.
/// </summary>
public class FieldPosition : MonoBehaviour {

	public Player player;

	public Vector3 position {
		get { return transform.position; }
	}
}
