// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): the failure arguments the game reads and
// the interstitial Neocortex holds. No ad is loaded or shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class InterstitialAd
	{
		public bool IsLoaded()
		{
			return false;
		}

		public void Show()
		{
			Debug.Log("GoogleMobileAds stand-in: InterstitialAd.Show (no ad shown)");
		}
	}
}
