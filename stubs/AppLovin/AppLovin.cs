// Stand-in for the AppLovin SDK: nothing is preloaded or shown; each call logs what it was asked.
using UnityEngine;

public class AppLovin
{
	public static bool HasPreloadedInterstitial()
	{
		return false;
	}

	public static void PreloadInterstitial()
	{
		Debug.Log("AppLovin stand-in: PreloadInterstitial (no ad)");
	}

	public static void LoadRewardedInterstitial()
	{
		Debug.Log("AppLovin stand-in: LoadRewardedInterstitial (no ad)");
	}
}
