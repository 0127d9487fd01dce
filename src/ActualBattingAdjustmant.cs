using UnityEngine;

/// <summary>
/// Keeps this transform at the parent's position, mirrored across x = 0 for a left-handed current
/// batsman.
/// </summary>
public class ActualBattingAdjustmant : MonoBehaviour {

	public static ActualBattingAdjustmant aba;

	Vector3 t;
	bool b;

	// Use this for initialization
	public void Awake(){
		aba = this;
	}

	// Update is called once per frame
	public void Update () {
		try{
			b = Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded;
		}catch{
			b = true;
		}
		if(b){
			transform.position = transform.parent.position;
		}else{
			t = transform.parent.position;
			t.x = -t.x;
			transform.position = t;
		}
	}

}
