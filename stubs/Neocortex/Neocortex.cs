// Stand-in for the Neocortex ad mediation SDK (NeocortexData.Neocortex): no ad is shown and none
// rewards; each call logs what it was asked. The server request counts as done at once.
using GoogleMobileAds.Api;
using UnityEngine;

namespace NeocortexData
{
	public class Neocortex
	{
		public enum AdPlacement { ALL, KEEP_EXIT, PlayingGame, PAUSE_SCREEN, Bottom_Banner, AfterGame, INTERSTITIAL_GAMEOVER }

		static Neocortex instance;

		public static AdPlacement requestedAdPosition;
		public static string flurryID = "";
		public static bool appodealBannerSuccess, appodealBannerFailed;
		public static bool appodealFullscreenSuccess, appodealFullscreenFailed;

		public bool isInternetAvailable;
		public int fb_banner_position;
		public object fbAdview, fbInterstitialview;
		public InterstitialAd admobFullView = new InterstitialAd();

		public static Neocortex getInstance()
		{
			if (instance == null) instance = new Neocortex();
			return instance;
		}

		public bool isHttpDone()
		{
			return true;
		}

		public static void onMainMenuG(AdPlacement placement) { log("onMainMenuG " + placement); }
		public static void onPlayingG(AdPlacement placement) { log("onPlayingG " + placement); }
		public static void onPauseMenuG(AdPlacement placement) { log("onPauseMenuG " + placement); }
		public static void onGameoverG(AdPlacement placement) { log("onGameoverG " + placement); }
		public static void onCustomEventG(string eventName, AdPlacement placement) { log("onCustomEventG " + eventName + " " + placement); }
		public static void showMoreAppsG() { log("showMoreAppsG"); }

		// channel and type are the game's NeocortexFallBack.AdChannelEnum and AdTypeEnum, which live in
		// the game's assembly, so they arrive here as System.Enum.
		public void HandleAdSuccess(System.Enum channel, System.Enum type)
		{
			log("HandleAdSuccess " + channel + " " + type);
		}

		public void HandleAdFailedFallBack(System.Enum channel, System.Enum type, AdPlacement placement)
		{
			log("HandleAdFailedFallBack " + channel + " " + type + " " + placement);
		}

		static void log(string asked)
		{
			Debug.Log("Neocortex stand-in: " + asked + " (no ad shown)");
		}
	}
}
