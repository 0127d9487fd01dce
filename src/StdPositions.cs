using UnityEngine;

/// <summary>
/// Scene transforms that mark the standard places on the field: wicket, crease, batsman and runner
/// spots, wide marks, the keeper's stumping spot, where the bowler steps aside and the release points.
/// </summary>
public class StdPositions : MonoBehaviour {

	public static StdPositions s;

	public Transform battingWicket;
	public Transform battingCrease;
	public Transform resetPositionForPlayers;
	public Transform runnerPosLeft;
	public Transform runnerPosRight;
	public Transform batsmanPosLeft;
	public Transform batsmanPosRight;
	public Transform widePositionLeft;
	public Transform widePositionRight;
	public Transform keeperPositionForStumping;
	public Transform BowlerGoesOutOfRunnersWayLeft;
	public Transform BowlerGoesOutOfRunnersWayRight;
	public Transform ReleasePos_FastLeft_RightSide;
	public Transform ReleasePos_SFastLeft_RightSide;
	public Transform ReleasePos_SpinLeft_RightSide;
	public Transform ReleasePos_SpinRight_RightSide;

	void Awake () {
		s = this;
	}
}
