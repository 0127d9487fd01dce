/*
 * Holds two clips in one persistent instance reached through sa. A later copy destroys itself and
 * its GameObject, so the first instance is kept.
 */
using UnityEngine;

public class SplashAudio : MonoBehaviour {

	public static SplashAudio sa;


	public AudioClip bumpSound;
	public AudioClip crowdSound;
		
	void Awake(){
		MyDebug.log("Awake _ Player GO Holder ");
		
		if( sa != null){
			
			if( sa != this){
				Destroy(this);//removes this script component
				DestroyImmediate(this.gameObject);
			}
		}else{
			DontDestroyOnLoad(this);
			sa = this;
		}	
		
	}
}
