/*
 * Reads and writes user settings straight to PlayerPrefs, with booleans stored as 1 or 0, so
 * values persist between sessions. The static p is set in Awake so other code can reach the
 * component.
 */
using UnityEngine;

public class Prefences : MonoBehaviour {
	public static Prefences p;
	bool _isSoundActive;
	bool _isSwipeActive;

	void Awake()
	{p=this;}
	public  void setSound(bool val)
	{MyDebug.log(">>>>>>>>>>>>>>> Sound: "+val);
		PlayerPrefs.SetInt("isSoundActive",val?1 :0);
	}
	public bool IsSoundActive()
	{return (PlayerPrefs.GetInt("isSoundActive",1)==1?true:false);}

	public  void setMusic(bool val)
	{MyDebug.log(">>>>>>>>>>>>>>>> Music: "+val);
		PlayerPrefs.SetInt("isMusicActive",val?1 :0);
	}
	public bool IsMusicActive()
	{return (PlayerPrefs.GetInt("isMusicActive",1)==1?true:false);}

    public int timesTutorialShown()
    { return (PlayerPrefs.GetInt("timesTutorialShown")); }
    public void timesTutorialShown(int times)
    { PlayerPrefs.SetInt("timesTutorialShown",times); }
    
	public  void setReplay(bool val)
	{MyDebug.log(">>>>>>>>>>>>>>>> Replay: "+val);
		PlayerPrefs.SetInt("isReplayActive",val?1 :0);
	}
	public bool IsReplayActive()
	{return (PlayerPrefs.GetInt("isReplayActive",1)==1?true:false);}

	public  void setVisualQuality(int val)
	{MyDebug.log(">>>>>>>>>>>>>>>> setVisualQuality: "+val);
		PlayerPrefs.SetInt("visualQuality",val);
	}
	public int getVisualQuality()
	{return (PlayerPrefs.GetInt("visualQuality",0));}




	
}
