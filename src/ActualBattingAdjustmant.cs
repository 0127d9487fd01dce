/*
 * Each frame, moves this object onto its parent's position. When the current batsman is
 * left-handed, x is negated so the spot is mirrored across x = 0.
 */
using UnityEngine;

public class ActualBattingAdjustmant : MonoBehaviour {

	public static ActualBattingAdjustmant aba;

	Vector3 mirroredPosition;
	bool isRightHanded;

	// Use this for initialization
	public void Awake(){
		aba = this;
	}

	// Update is called once per frame
	public void Update () {
		try{
			isRightHanded = Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded;
		}catch{
			isRightHanded = true;
		}
		if(isRightHanded){
			transform.position = transform.parent.position;
		}else{
			mirroredPosition = transform.parent.position;
			mirroredPosition.x = -mirroredPosition.x;
			transform.position = mirroredPosition;
		}
	}

}
