/*
 * Plays short sounds through a round-robin pool of AudioSources on one persistent object. Awake
 * makes the first instance the static sp and adds AudioSourceCacheSize sources to it. Each play
 * reuses the next source in turn, stopping whatever it held, and only if sound is switched on in
 * Prefences. stopSound and stopAll stop sources by clip name or all at once.
 */
using UnityEngine;

public class SfxPlayer : MonoBehaviour
{
    public static SfxPlayer sp;

    public ShotBase straightDrive;
    public BallChar ballchar;

    public AudioSource[] aS;
    /// <summary>
    /// Set in the inspector. The pool is built from this, replacing any sources assigned to aS.
    /// </summary>
    public int AudioSourceCacheSize;
    private int size;
    /// <summary>
    /// Starts at 0 and is pre-incremented, so the first sound plays on slot 1 when there is more
    /// than one source.
    /// </summary>
    private int activeIndex;
    /// <summary>
    /// Volume used by the one-argument playSound.
    /// </summary>
    float volume = 1.0f;

    private void Awake()
    {
        MyDebug.log("Awake _ SfxPlayer ");

        if (sp != null)
        {
            if (sp != this)
            { 
                // A later copy is removed together with its GameObject, so only the first pool
                // exists.
                Destroy(this);
                DestroyImmediate(gameObject);
            }
        }
        else
        {
            DontDestroyOnLoad(this);

            sp = this;
            float vol = 1;

            // The pool size comes from the inspector; a size below 1 makes the index check in
            // playSound never find a valid source.
            aS = new AudioSource[AudioSourceCacheSize];
            size = aS.Length;

            for (int i = 0; i < size; i++)
            {
                aS[i] = gameObject.AddComponent<AudioSource>();
				aS[i].loop = false;
                aS[i].playOnAwake = false;
                aS[i].volume = 1.0f;
            }
            
        }
    }


    public void playSound(AudioClip ac)
    {
    

   
       if(ac == null)
        {
            return;
        }

		MyDebug.log("sfxPlayer PLAYED >>>>> " + ac.name);
		if (Prefences.p.IsSoundActive())
		{
            // The index wraps when it would pass size - 1; with 5 sources the cycle is 1, 2, 3, 4,
            // 0. The oldest clip in the chosen slot is stopped and replaced.
            if (++activeIndex > size - 1)
            {
                activeIndex = 0;
            }
                

            aS[activeIndex].Stop();
            aS[activeIndex].clip = ac;
            aS[activeIndex].volume = volume;
            aS[activeIndex].Play();
            
			MyDebug.log ("sfxPlayer PLAY Successful ");
		}

	}
    /// <summary>
    /// Same rotation as playSound, but with a volume for this call. That volume stays on the source
    /// until the slot is reused.
    /// </summary>
    public void playSound(AudioClip ac,float vol)
    {
        MyDebug.log("sfxPlayer PLAYED >>>>> " + ac.name);
        if (Prefences.p.IsSoundActive())
        {
            if (++activeIndex > size - 1)
            {
                activeIndex = 0;
            }

            
            
            aS[activeIndex].Stop();
            aS[activeIndex].clip = ac;
            aS[activeIndex].volume = vol;
            aS[activeIndex].Play();

            MyDebug.log("sfxPlayer PLAY Successful ");
        }

      

    }


    public void stopSound(AudioClip ac)
    {
        foreach(AudioSource item in aS)
        {
            if(item.clip != null)
            {
                // Matching is by clip name, so every source holding a clip with that name stops.
                // The clip stays assigned.
                if (item.clip.name == ac.name)
                {
                    item.Stop();
                }
            }
            
        }
		
    }

    public void stopAll()
    {
        foreach (AudioSource item in aS)
        {
			// Looping is cleared as well, so a source set to loop elsewhere does not restart.
			item.loop = false;
			item.Stop();
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
}
