/*
 * Holds audio clips assigned in the inspector in one instance that survives scene loads. Awake
 * stores the first instance in the static sp. Any later copy that wakes while sp is set is
 * destroyed along with its GameObject.
 */
using UnityEngine;

public class SfxClips : MonoBehaviour
{
    /// <summary>
    /// Static access point to the surviving instance, so other code reads clips as SfxClips.sp.
    /// </summary>
    public static SfxClips sp;

    //Commentary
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

    public AudioClip stepL;
    public AudioClip stepR;

    public AudioClip teamWalkin;
    public AudioClip keeperCaught;
    public AudioClip keeperStumps;


    /// <summary>
    /// A set of clips kept as an array rather than as named fields.
    /// </summary>
    public AudioClip[] Drums;

    public AudioClip FielderSaysCatchIt;
    public AudioClip btnPress;


    private void Awake()
    {
        MyDebug.log("Awake _ SfxClips ");

        if (sp != null)
        {
            // A duplicate is removed outright. DestroyImmediate takes its whole GameObject away at
            // once, not at the end of the frame.
            if (sp != this)
            {
                Destroy(this);
                DestroyImmediate(gameObject);
            }
        }
        else
        {
            // Unity keeps the component's GameObject alive across scene loads. This only takes
            // effect for a root object.
            DontDestroyOnLoad(this);
            sp = this;
        }
		        

    }

  
}
