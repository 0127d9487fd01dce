/*
 * Static handle that bursts 30 particles from the assigned emitter on request.
 */
using UnityEngine;

public class BallDustParticle : MonoBehaviour {

	public static BallDustParticle instance;
	public ParticleEmitter pe;
	
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	public void emitDustEffect (){
		pe.Emit (30);
	}
}
