// Stand-in for the Facebook Audience Network ad plugin (FBBanner, FBFullScreen): no ad is shown;
// each call logs what it was asked.
using UnityEngine;

public static class FBBanner
{
	public static void ShowAd(int position, object adView)
	{
		Debug.Log("FBBanner stand-in: ShowAd at " + position + " (no ad shown)");
	}
}

public static class FBFullScreen
{
	public static void ShowAd(object adView)
	{
		Debug.Log("FBFullScreen stand-in: ShowAd (no ad shown)");
	}
}
