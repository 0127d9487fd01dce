/*
 * Drives a settings screen whose buttons each flip a preference kept in Prefences.p, write the new
 * state into that button's label and play the button-press sound. The sound, replay and tutorial
 * buttons also log an analytics event. RefreshSettingsScreen rebuilds every label from the stored
 * preferences. ApplySettings turns the stored visual quality into a model LOD value and skinning
 * blend weights. Awake publishes the instance through the static s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {

	public static Settings s;
	public Text soundText;
	public Text musicText;
	public Text replayText;
    public Text visualText;
	public Text tutorialText;
	// Use this for initialization
	public void Awake () {
		s = this;
	}

	/// <summary>
	/// Any stored quality other than 0 or 1 shows HIGH, and the tutorial counts as ON while it has
	/// been shown fewer than 3 times.
	/// </summary>
	public void RefreshSettingsScreen(){
		soundText.text = Prefences.p.IsSoundActive ()?"ON":"OFF";
		musicText.text = Prefences.p.IsMusicActive ()?"ON":"OFF";
		replayText.text = Prefences.p.IsReplayActive ()?"ON":"OFF";

        tutorialText.text = (Prefences.p.timesTutorialShown() < 3)?"ON":"OFF";

        int quality = Prefences.p.getVisualQuality();
        visualText.text = (quality==0)?"LOW" : (quality == 1) ? "MID" : "HIGH";
    }

	public void SoundBtnToggle(Object sender){
		Prefences.p.setSound (!Prefences.p.IsSoundActive ());
		soundText.text = Prefences.p.IsSoundActive()?"ON":"OFF";
		
		// An AudioListener volume of 0 mutes all audio, so the button-press sound below is silent
		// when sound has just been turned off.
		if(!Prefences.p.IsSoundActive()){
			SfxPlayer.sp.stopAll();
			AudioListener.volume = 0;
		}else{
			AudioListener.volume = 1;
		}
	
		SfxPlayer.sp.playSound (SfxClips.sp.btnPress);

        GoogleAnalyticsV3.instance.LogEvent("Settings", "Sound Toggle", Prefences.p.IsSoundActive() ? "ON" : "OFF", 1L);
    }

	public void MusicBtnToggle(Object sender){
		Prefences.p.setMusic (!Prefences.p.IsMusicActive ());
		musicText.text = Prefences.p.IsMusicActive()?"ON":"OFF";
		
		SfxPlayer.sp.playSound (SfxClips.sp.btnPress);
	}

	public void ReplayBtnToggle(Object sender){
		Prefences.p.setReplay (!Prefences.p.IsReplayActive ());
		replayText.text = Prefences.p.IsReplayActive()?"ON":"OFF";
		
		SfxPlayer.sp.playSound (SfxClips.sp.btnPress);

        GoogleAnalyticsV3.instance.LogEvent("Settings", "Replay Toggle", Prefences.p.IsReplayActive() ? "ON" : "OFF", 1L);
    }

	public void TutorialBtnToggle(Object sender){
        // Turning it OFF stores 4 so the count is past the threshold of 3, and turning it ON
        // resets it to 0. Example: a count of 2 shows ON, and one press stores 4 and shows OFF.
        if (Prefences.p.timesTutorialShown() < 3)
        {
            Prefences.p.timesTutorialShown(4); //Tutorial OFF
            tutorialText.text = "OFF";

            GoogleAnalyticsV3.instance.LogEvent("Tutorial Toggle", "Settings", "OFF", 1L);
        }
        else
        {
            Prefences.p.timesTutorialShown(0); //Tutorial ON
            tutorialText.text = "ON";

            GoogleAnalyticsV3.instance.LogEvent("Tutorial Toggle", "Settings", "ON", 1L);
        }

		SfxPlayer.sp.playSound (SfxClips.sp.btnPress);
	}

    public void VisualBtnToggle(Object sender)
    {
        int quality = Prefences.p.getVisualQuality();
        ++quality;
        // Cycles 0, 1, 2 and back: from 2, ++ gives 3, which wraps to 0 (LOW). Only the stored
        // value changes here, and ApplySettings must run for it to take effect.
        quality = (quality > 2) ? 0 : quality;

        Prefences.p.setVisualQuality(quality);

        visualText.text = (quality == 0) ? "LOW" : ((quality == 1)?"MID":"HIGH");

        SfxPlayer.sp.playSound(SfxClips.sp.btnPress);
    }

    

    /// <summary>
    /// quality: 0 = low, 1 = mid, 2 = high
    /// </summary>
    public void ApplySettings(Object sender)
    {
        // Values outside 0 to 2 match no case and leave LOD and blend weights unchanged. Low and
        // mid share LOD 0 and differ only in bones per vertex.
        switch (Prefences.p.getVisualQuality())
        {
            case 0:
                PlayerGOholder.pp.setModelLODFromQualitySettings(0);
                //For 3D Blend Weight
                QualitySettings.blendWeights = BlendWeights.OneBone;
                break;
            case 1:
                PlayerGOholder.pp.setModelLODFromQualitySettings(0);
                //For 3D Blend Weight
                QualitySettings.blendWeights = BlendWeights.TwoBones;
                break;
            case 2:
                PlayerGOholder.pp.setModelLODFromQualitySettings(30);
                //For 3D Blend Weight
                QualitySettings.blendWeights = BlendWeights.FourBones;
                break;
        }
    }
}
