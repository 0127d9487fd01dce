/*
 * Estimates the velocities of the bat's top and bottom edge transforms by finite difference on
 * each physics step and publishes them through a static handle.
 */
using UnityEngine;

public class BatFace : MonoBehaviour {

	public static BatFace bf;

	public Transform topEdge;
	public Transform botEdge;

	public Vector3 topEdgeVelocity;
	public Vector3 botEdgeVelocity;

	Vector3 topEdgePreviousPosition;
	Vector3 botEdgePreviousPosition;

	// Use this for initialization
	void Awake () {
		bf = this;	
	}
	
	// Use this for initialization
	void Start () {
		topEdgePreviousPosition = topEdge.position;
		botEdgePreviousPosition = botEdge.position;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Displacement over one fixed step: moving 0.05 units in a 0.02 s step gives 2.5 units/s.
		// The first step measures from the positions stored in Start.
		topEdgeVelocity = (topEdge.position - topEdgePreviousPosition) / Time.fixedDeltaTime;
		botEdgeVelocity = (botEdge.position - botEdgePreviousPosition) / Time.fixedDeltaTime;

		// Previous positions are stored only after the velocities are computed, so each step
		// compares against the last step's positions.
		botEdgePreviousPosition = botEdge.position;
		topEdgePreviousPosition = topEdge.position;
	}
}
