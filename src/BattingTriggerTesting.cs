using UnityEngine;

/// <summary>
/// A trigger entry while the ball is delivered counts as a test hit on the ball.
/// </summary>
public class BattingTriggerTesting : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	public void OnTriggerEnter(){
		if(Match.mmd.currentInnings.inningStates == InningStates.ballDelivered){
			BallInformationHolder.ballInfo.hitBallByTriggerTesting();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
