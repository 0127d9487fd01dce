/*
 * Handlers for the tutorial toggle button. One swaps image colours on click. Each step handler
 * logs a "Tutorial Turned off" event with its step name, both to the console and to
 * GoogleAnalyticsV3, labelled by the current over's ball count plus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameTutToggleBtn : MonoBehaviour {

	public Image onImage;
	public string screenName;

	/// <summary>
	/// Copies onImage's colour onto this button's own Image, then sets onImage to opaque white.
	/// </summary>
	public void OnClickLocalHandle ()
	{
		GetComponent<Image> ().color = onImage.color;
		onImage.color = new Color (1, 1, 1, 1);


	}
	

	/// <summary>
	/// Has no body, so calling it does nothing.
	/// </summary>
	public void RadarScreen(){

	}


	public void StrafeInstructions(){
		// Reads through Match.mmd to the current over, so it needs a match with a current innings.
		// With 2 balls recorded, the label is "Ball 3".
		Debug.Log("Tutorial Turned off "+ ", Batting Step 1 - Movement "+",, Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1));
		GoogleAnalyticsV3.instance.LogEvent("Tutorial Turned off","Batting Step 1 - Movement ","Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1),1);
	}

	public void HittingShots(){
		Debug.Log("Tutorial Turned off "+ ",Batting Step 2 - Hitting Shot "+",, Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1));
		GoogleAnalyticsV3.instance.LogEvent("Tutorial Turned off","Batting Step 2 - Hitting Shot","Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1),1);
	}

	public void BouncePosition(){
		Debug.Log("Tutorial Turned off "+ ", Bowling Step 1 - Bounce Position "+ ",  Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1));
		GoogleAnalyticsV3.instance.LogEvent("Tutorial Turned off","Bowling Step 1 - Bounce Position","Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1),1);
	}

	public void SpinSwing(){
		Debug.Log("Tutorial Turned off "+ ",  Bowling Step 2 - Spin Swing "+ ",  Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1));
		GoogleAnalyticsV3.instance.LogEvent("Tutorial Turned off","Bowling Step 2 - Spin Swing","Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1),1);
	}

	public void SpeedSelection(){
		Debug.Log("Tutorial Turned off "+ ",  Bowling Step 3 - Ball Speed "+ ",  Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1));
		GoogleAnalyticsV3.instance.LogEvent("Tutorial Turned off","Bowling Step 3 - Ball Speed","Ball "+(Match.mmd.currentInnings.overManager.currentOver.balls.Count + 1),1);
	}

}
