using UnityEngine;

public class AppLovinIncentVideoAds : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(this.gameObject);

		// Start assumes the handler instance exists; OnEnable checks for null first.
		NCAdsEventHandler.instance.onAppLovinEventReceivedHook = onAppLovinEventReceived;
	}
	
	void OnEnable()
	{
		if(NCAdsEventHandler.instance != null)
		{
			NCAdsEventHandler.instance.onAppLovinEventReceivedHook = onAppLovinEventReceived;	
		}
	}
	void OnDisable()
	{
		if(NCAdsEventHandler.instance != null)
		{
			// Drops the hook so a disabled object gets no reward callbacks.
			NCAdsEventHandler.instance.onAppLovinEventReceivedHook = null;	
		}
	}
	
	private void onAppLovinEventReceived(string ev)
	{
		Debug.Log("AppLovin: CALL BACK IS"+ev);
		// Event data is split on '|': field 1 is the amount and field 2 the type. A fixed 50 coins
		// is still granted whatever the parsed amount.
		if(ev.Contains("REWARDAPPROVEDINFO"))
		{
			// amount info is attached to the event data string, each separated by |
			char[] breaker = new char[] { '|' };
			string[] brokenStrings = ev.Split(breaker);
			double theAmountApproved = double.Parse(brokenStrings[1]);
			string type = brokenStrings[2];

            CoinManagement.instance.addCoins(50);
            GaRef.o.ga.LogEvent("Achievement", "Earned Coins", "WatchAd", 50);

			
		}
		else if (ev.Contains("LOADEDREWARDED"))
		{
		}
		else if (ev.Contains("LOADREWARDEDFAILED"))
		{
		}
		else if (ev.Contains("HIDDENREWARDED"))
		{
			// Load another Rewarded Video after one is shown to get ready for the next opportunity
			AppLovin.LoadRewardedInterstitial();
			
		}
	}
}
