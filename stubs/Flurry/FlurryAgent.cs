// Stand-in for the Flurry analytics SDK (FlurryAgent): each call logs what it was asked.
using UnityEngine;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void init(string apiKey)
	{
		Debug.Log("FlurryAgent stand-in: init " + apiKey);
	}

	public void onStartSession(string apiKey)
	{
		Debug.Log("FlurryAgent stand-in: onStartSession " + apiKey);
	}

	public void onEndSession()
	{
		Debug.Log("FlurryAgent stand-in: onEndSession");
	}
}
