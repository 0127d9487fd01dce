/*
 * Callbacks that mark the parent Player's throw moment and play footstep and wicketkeeper sounds,
 * logging each call. Step sounds 1 to 3 and the keeper sounds go through the shared SfxPlayer.
 * stepL, stepR and step play one-shots on this object's own AudioSource, and only when sound is
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class AnimationEventReciever : MonoBehaviour {

	Player p;
	AudioSource audioSource;

	void Awake(){
		// Needs a Player on the parent object and an AudioSource on this one; ThrowEvent and the
		// left and right steps rely on them.
		p = transform.parent.GetComponent<Player>();
		audioSource = GetComponent<AudioSource> ();

	}

	/// <summary>
	/// Sets hasCompletedThrowEvent, holds it true for 0.5 s, then clears it, giving Player code a
	/// short window to react. The wait only happens when this runs as a coroutine.
	/// </summary>
	public IEnumerator ThrowEvent(){
		p.hasCompletedThrowEvent = true;
		MyDebug.log("AnimationEvent:: hasCompletedThrow");
		yield return new WaitForSeconds(0.5f);
		p.hasCompletedThrowEvent = false;
	}

	public void step1(){
		SfxPlayer.sp.playSound(SfxClips.sp.step1);
		Debug.Log("step1");
	}
	
	public void step2(){
		SfxPlayer.sp.playSound(SfxClips.sp.step2);
		Debug.Log("step2");
	}
	
	public void step3(){
		SfxPlayer.sp.playSound(SfxClips.sp.step3);
		Debug.Log("step3");

	}

	public void stepL () {
		if (Prefences.p.IsSoundActive()) {
						audioSource.PlayOneShot (SfxClips.sp.stepL, 0.2f);
				}
		Debug.Log ("stepL");
	}

	public void stepR () {
		if (Prefences.p.IsSoundActive()) {
						audioSource.PlayOneShot (SfxClips.sp.stepR, 0.2f);
				}
		Debug.Log ("stepR");
	}

	public void wkCaught () {
		SfxPlayer.sp.playSound(SfxClips.sp.keeperCaught);
		Debug.Log ("wkCaught");
	}

	public void wkStumps () {
		SfxPlayer.sp.playSound(SfxClips.sp.keeperStumps);
		Debug.Log ("wkStumps");
	}

	/// <summary>
	/// The float argument is ignored; this plays the left step clip at 0.02, a tenth of the 0.2
	/// volume used by stepL.
	/// </summary>
	public void step (float t) {
		if (Prefences.p.IsSoundActive()) {
						audioSource.PlayOneShot (SfxClips.sp.stepL, 0.02f);
				}
		Debug.Log ("step");
	}
}
