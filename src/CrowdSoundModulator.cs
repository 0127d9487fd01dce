/*
 * Drives three crowd sound layers from one enthusiasm value. Callers set a target and a time
 * through SetEnthusiasmTo; Update eases enthusiasm toward the target and passes it to setVolume,
 * which maps it to per-layer volumes. Awake keeps one instance in the static csm across scenes and
 * starts or silences the layers according to the sound preference.
 */
using UnityEngine;

public class CrowdSoundModulator : MonoBehaviour {

	void Awake(){
		MyDebug.log("Awake _ Player GO Holder ");
		if(csm!=null)
		{
			if(csm != this)
			{
				Destroy(this);
				DestroyImmediate(this.gameObject);
			}
			else
			{


			}
			
		}
		else
		{
			DontDestroyOnLoad(this);
			csm = this;
			
			crowdAudioSource = GetComponent<AudioSource>();
            // With sound off the layers are stopped, so the volumes Update sets later stay
            // inaudible.
            if (Prefences.p.IsSoundActive())
            {
                bgSound.Play();
                chirp.Play();
                foreGroundSound.Play();
            }
            else
            {
                bgSound.volume = 0;
                bgSound.Stop();
                chirp.volume = 0;
                chirp.Stop();
                foreGroundSound.volume = 0;
                foreGroundSound.Stop();

            }
		}
	}



	public static CrowdSoundModulator csm;
    
    public AudioSource crowdAudioSource;
    public AudioSource bgSound;
    public AudioSource foreGroundSound;
    public AudioSource chirp;
    public float enthusiasm;
    public float enthusiasmTarget;
    private float inTime;

    private float lowestBG = 0.2f;
    private float highestBG = 0.5f;
    private float lowestFore = 0.3f;
    private float HighestFore = 0.75f;


    public float maxVolume;

    public float maxVolumeTarget;

    public float minCrowdSound;

    public void Update()
    {
        // A ±0.001 dead band stops the easing once enthusiasm is close enough, leaving the volumes
        // as last set.
        if (enthusiasm > enthusiasmTarget - 0.001f && enthusiasm < enthusiasmTarget + 0.001f)
        {
        }
        else
        {
            // The easing factor is deltaTime / (inTime + 0.1) and grows as inTime falls; e.g.
            // enthusiasm 0, target 0.4, inTime 0.4 and a 0.02 frame give a factor of 0.04 and an
            // enthusiasm of 0.016.
            enthusiasm = Mathf.Lerp(enthusiasm, enthusiasmTarget, Mathf.Clamp01(Time.deltaTime/(inTime+0.1f)));
            inTime -= Time.deltaTime;
            setVolume(enthusiasm);

        }
        if (maxVolume > maxVolumeTarget - 0.001f && maxVolume < maxVolumeTarget + 0.001f)
        {
        }
    }
    /// <summary>
    /// Overwrites any easing in progress; the latest call decides both target and duration.
    /// </summary>
    public void SetEnthusiasmTo(float val,float inTime)
    {
        this.enthusiasmTarget = val;
        this.inTime = inTime;
    }
    public void setVolume(float enthu)
    {
        bgSound.volume = Mathf.Lerp(lowestBG, highestBG, enthu);
        foreGroundSound.volume = Mathf.Lerp(lowestFore, HighestFore, enthu);
        // The bands use enthusiasm times 1.5, so any input of 0.4 or more lands in the final band.
        enthu *= 1.5f;
        if (enthu < 0.05f)
        {
            bgSound.volume = Mathf.Lerp(0, 0.04f, enthu / 0.05f);
            foreGroundSound.volume = 0;
            chirp.volume = 0;
        }
        else if (enthu < 0.2f)
        {
            // E.g. an input of 0.1 scales to 0.15, two thirds of the way through this band, giving
            // background about 0.113, chirp about 0.167 and a silent foreground.
            bgSound.volume = Mathf.Lerp(0.04f, 0.15f, Mathf.InverseLerp(0.05f, 0.2f, enthu));
            foreGroundSound.volume = 0;
            chirp.volume = Mathf.Lerp(0, 0.25f, Mathf.InverseLerp(0.05f, 0.2f, enthu));
        }
        else if (enthu < 0.3f)
        {
            bgSound.volume = Mathf.Lerp(0.15f, 0.31f, Mathf.InverseLerp(0.2f, 0.3f, enthu));
            foreGroundSound.volume = Mathf.Lerp(0f, 0.1f, Mathf.InverseLerp(0.2f, 0.3f, enthu));
            chirp.volume = Mathf.Lerp(0.25f, 0.1f, Mathf.InverseLerp(0.2f, 0.3f, enthu));
        }
        else if (enthu < 0.4f)
        {
            // From this band the background is zero and the foreground carries the crowd, until
            // the 0.5 band brings the background back.
            bgSound.volume = 0;
            foreGroundSound.volume = 0.2f;
            chirp.volume = Mathf.Lerp(0.1f, 0, Mathf.InverseLerp(0.3f, 0.4f, enthu));
        }
        else if (enthu < 0.5f)
        {
            bgSound.volume = 0;
            foreGroundSound.volume = Mathf.Lerp(0.2f, 0.5f, Mathf.InverseLerp(0.4f, 0.5f, enthu));
            chirp.volume = 0;
        }
        else if (enthu < 0.6f)
        {
            bgSound.volume = Mathf.Lerp(0, 0.1f, Mathf.InverseLerp(0.5f, 0.6f, enthu));
            foreGroundSound.volume = Mathf.Lerp(0.5f, 0.6f, Mathf.InverseLerp(0.5f, 0.6f, enthu));
            chirp.volume = 0;
        }
        else
        {
            bgSound.volume = 0.1f;
            foreGroundSound.volume = 0.7f;
            chirp.volume = 0;
        }
    }
}
