/*
 * A cut scene with no behaviour: it only clears the base-class flags on Start.
 */
using UnityEngine;

public class WalkinCutScene : CutScene {

	void Start()	{
		cutSceneEnded = false;
		canFinishCutScene= false;
	}
	public override void StartCutScene () {
	}
	
	public override void UpdateCutScene () {
		
	}
	public override void EndCutScene () {

	}
}
