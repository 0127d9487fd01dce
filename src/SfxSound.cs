/*
 * Keeps one persistent sound player with a pool of AudioSources built in Awake and a set of clip
 * references. Each playSound call moves to the next pooled source, stops it and plays the new clip
 * there, but only while Prefences reports sound as active, so up to the pool size of clips can
 * overlap. stopSound and stopAll stop sources without changing which index plays next.
 */
using UnityEngine;
using UnityEngine.UI;

public class SfxSound : MonoBehaviour {

	public static SfxSound sp;
	public ShotBase straightDrive;
	public BallChar ballchar;
	public AudioClip commFour;
	public AudioClip commSix;
	public AudioClip commOut;
	public AudioClip commGoneRunOut;
	public AudioClip commCatch;
	public AudioClip commBowled;
	public AudioClip BatHit;
	public AudioClip BodyHit;
	public AudioClip Missed;

	public AudioClip commPowerFulMagnitudeHitCouldBeSixOrFour;
	public AudioClip commNoBallSignal;
	public AudioClip commWide;
	public AudioClip commFirstWalkin;
	public AudioClip FielderCatch;
	public AudioClip commGoodBall;
	public AudioClip commBouncer;

	public AudioClip commGoodShot;
	public AudioClip commGoodPlacement;
	public AudioClip commClassyShot;
	public AudioClip commNicelyPlayed;
	public AudioClip commControlledShot;
	public AudioClip commEdged;
	public AudioClip commHalfCentury;
	public AudioClip commCentury;
	public AudioClip commPowerShot;
	public AudioClip commStraightDrive;
	public AudioClip commWhatAShot;
	public AudioClip commSavedCloseRunOut;

	public AudioClip step1;
	public AudioClip step2;
	public AudioClip step3;

	public AudioClip welcomeAndReport;
	public AudioClip teamWalkin;


	public AudioSource[] aS;
	public int AudioSourceCacheSize;
	private int size;
	private int activeIndex;

	private float volume = 1f;
	void Awake () {
		MyDebug.log("Awake _ SfxPlayer ");

		// A second instance destroys itself and its game object at once and builds no pool; a
		// repeated Awake on the kept instance also returns before the pool is built.
		if (sp != null) {
			if (sp != this) {       
				Destroy (this);
				DestroyImmediate (this.gameObject);
				return;
			}
			return;
		} else {
			DontDestroyOnLoad (this);
			sp = this;
		}


		// AudioSourceCacheSize must be set before Awake and be at least 1, because playSound
		// always indexes this array.
		aS = new AudioSource[AudioSourceCacheSize];
		size = aS.Length;
		for (int i = 0; i < size; i++) {
			aS [i] = gameObject.AddComponent<AudioSource> ();
			aS [i].loop = false;
			aS [i].playOnAwake = false;
			aS [i].volume = 1f;
		}

	}

	public void playSound(AudioClip ac){

		if (ac == null) {
			return;
		}



		MyDebug.log("sfxPlayer PLAYED >>>>> " + ac.name);


		if (Prefences.p.IsSoundActive ()) {
			// Round robin that wraps once the index passes size - 1: with size 4 the sources used
			// are 1, 2, 3, 0, 1, 2. The clip already on the chosen source is cut off.
			if (++activeIndex > (size - 1))
				activeIndex = 0;
				aS [activeIndex].Stop ();
				aS [activeIndex].clip = ac;
				aS [activeIndex].volume = volume;	
				aS [activeIndex].Play ();
				MyDebug.log ("sfxPlayer PLAY Successful ");

		}
	}

	/// <summary>
	/// No null check here: ac.name is read first. The vol passed in applies to this play only and
	/// leaves the volume used by the other overload unchanged.
	/// </summary>
	public void playSound(AudioClip ac, float vol){

		MyDebug.log("sfxPlayer PLAYED >>>>> " + ac.name);


		if (Prefences.p.IsSoundActive ()) {
			if (++activeIndex > (size - 1))
				activeIndex = 0;
			aS [activeIndex].Stop ();
			aS [activeIndex].clip = ac;
			aS [activeIndex].volume = vol;	
			aS [activeIndex].Play ();
			MyDebug.log ("sfxPlayer PLAY Successful ");

		}
	}

	public void stopSound(AudioClip ac){
		foreach (AudioSource source in aS){
			if (source.clip!=null) {
				// Matches by clip name, so every source holding a clip with that name is stopped;
				// sources with no clip are skipped.
				if (source.clip.name == ac.name) {
					source.Stop ();
				}
			}
		}
	}
	public void stopAll(){
		foreach (AudioSource source in aS) {
			// Looping is switched off too, and playSound does not set it again.
			source.loop = false;
			source.Stop ();
		}
	}


	// Update is called once per frame
	void Update () {

	}

}
