/*
 * Places the batting team's current batsman and runner at a shared start point when the scene
 * starts. Each frame it then walks the striker forward until it is within 1 unit of strikerEnd on
 * the x axis. Start needs both currentBatsman and runner already set on the batting team.
 */
using UnityEngine;

public class PlayerWalkinAnimations : MonoBehaviour {

	public static PlayerWalkinAnimations instance;
	public GameObject striker;
	public GameObject runner;
	public Animation walk1;
	public Animation walk2;
	public Animation walk3;
	public Animation walk4;
	public Animation walk5;
	public GameObject strikerEnd;
	public GameObject runnerEnd;
	public GameObject startupPoint;
	public bool moveplayers = false;
	public bool assignPals = false;

	public Vector3 moveStriker;
	public Vector3 moveRunner;

	void Start () {
		instance = this;
		assignPals = true;
		moveplayers = true;
		createPlayers ();
	}

	public void createPlayers(){
		// Both players are taken from the current innings, so a null runner or batsman would stop
		// createPlayers here.
		striker = Match.mmd.currentInnings.battingTeam.currentBatsman.gameObject;
		runner = 	Match.mmd.currentInnings.battingTeam.runner.gameObject;
		striker.transform.position = startupPoint.transform.position;
		runner.transform.position = startupPoint.transform.position;
	}

	void Update () {
		if (moveplayers) {
			MyDebug.log (Mathf.Abs (striker.transform.position.x - strikerEnd.transform.position.x));
			// Movement stops once the striker and strikerEnd are within 1 unit on x. Only the
			// striker is moved, at 3 units per second along its forward.
			if (Mathf.Abs (striker.transform.position.x - strikerEnd.transform.position.x) > 1f) {
				striker.transform.Translate (Vector3.forward * Time.deltaTime * 3);
			} else {
				reachedDestination ();
			}
		}
	}

	/// <summary>
	/// Only clears moveplayers, which ends the movement in Update; the striker stays where it
	/// stopped.
	/// </summary>
	public void reachedDestination () {
		moveplayers = false;
	}

}
