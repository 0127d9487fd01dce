/*
 * Receives ad-network callbacks on one persistent Unity object and turns load results into calls
 * on the shared Neocortex instance. A load success goes to HandleAdSuccess, and a load failure or
 * timeout goes to HandleAdFailedFallBack with Neocortex.requestedAdPosition; each call is tagged
 * with a channel and an ad type from NeocortexFallBack. Awake publishes the object as instance and
 * keeps it across scenes, and Start caches Neocortex.getInstance() in _mInstance, which every
 * reporting callback depends on. Coroutine timers cover networks that may not answer in time, and
 * the pause and quit hooks end and restart Flurry sessions. Many of the callbacks only log.
 */
using UnityEngine;
using System.Collections;
using NeocortexData;
using ChartboostSDK;
using GoogleMobileAds.Api;

public class NCAdsEventHandler : MonoBehaviour {

	/// <summary>
	/// Signature of the hook that receives each raw AppLovin event string before this class acts on
	/// it.
	/// </summary>
	public delegate void ApplovinCallback(string ev);
	// static instance object of this class
	public static NCAdsEventHandler instance;


	/// <summary>
	/// Shared Neocortex object, set in Start. Every success and fallback report goes through it, so
	/// a callback that arrives before Start has run finds it null.
	/// </summary>
	public static Neocortex _mInstance;

	/// <summary>
	/// Optional listener. onAppLovinEventReceived calls it first with the unchanged event string
	/// and skips it when it is null.
	/// </summary>
	public ApplovinCallback onAppLovinEventReceivedHook; 
	/// <summary>
	/// Optional listener for AdColony reward results. OnV4VCResult forwards the success flag,
	/// currency name and amount to it only when it is set.
	/// </summary>
	public  AdColony.V4VCResultDelegate  UpdateCurrencyText;

	// Awake is called when the script instance is being loaded.
	void Awake()
	{
		// The last Awake wins: if a second copy of this component wakes, instance points at the
		// newer one.
		instance = this;
		// Names the GameObject "NCAdsEventHandler", after the class, so anything that looks the
		// object up by name finds it.
		this.gameObject.name = this.GetType().ToString();
		// Keeps the object alive through scene loads, so callbacks that arrive after a scene
		// change still have a receiver.
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start ()
	{
		// Cached once here. All HandleAdSuccess and HandleAdFailedFallBack calls below read this
		// reference.
		_mInstance = Neocortex.getInstance();

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}


	//---------------------AD Events-------------------


	//FACEBOOK ADS NETWORK 
	public void AdViewDidLoad_fb() {
		Debug.Log("fb Ad view loaded.");
		// Shows the loaded banner using the position and view stored on Neocortex, then reports
		// success.
		FBBanner.ShowAd(_mInstance.fb_banner_position, _mInstance.fbAdview);
		_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelFb, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
	}

	public void AdViewDidFailWithError_fb(string error) {
		Debug.Log("fb Ad view failed to load with error: " + error);
		// A failed Facebook banner hands control to the fallback chain for the position that was
		// originally requested.
		_mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelFb, NeocortexFallBack.AdTypeEnum.AdTypeBanner,Neocortex.requestedAdPosition);
	}

	public void AdViewWillLogImpression_fb() {
		Debug.Log("fb Ad view logged impression.");
	}
	
	public void AdViewDidClick_fb() {
		Debug.Log("fb Banner ad clicked");
	}
	
	public void InterstitialAdDidLoad_fb() {
		Debug.Log("fb Interstitial ad loaded.");
		// The interstitial is shown as soon as it loads, and only then is success reported for the
		// full-screen type.
		FBFullScreen.ShowAd(_mInstance.fbInterstitialview);
		_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelFb, NeocortexFallBack.AdTypeEnum.AdTypeFull);
	}

	public void InterstitialAdDidFailWithError_fb(string error) {
		Debug.Log("fb Interstitial ad failed to load with error: " + error);
		_mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelFb, NeocortexFallBack.AdTypeEnum.AdTypeFull,Neocortex.requestedAdPosition);
	}
	
	public void InterstitialAdWillLogImpression_fb() {
		Debug.Log("fb Interstitial ad logged impression.");
	}
	
	public void InterstitialAdDidClick_fb() {
		Debug.Log("fb Interstitial ad clicked.");
	}


	/// <summary>
	/// Pausing ends the Flurry session if the agent exists. Resuming starts a new session only when
	/// Neocortex reports internet, so an offline resume leaves the session closed until a later
	/// resume with a connection.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus == true){
			if (FlurryAgent.Instance != null){
				FlurryAgent.Instance.onEndSession();
			}
		}
		else {
			if(_mInstance.isInternetAvailable){
				// Init is repeated on every resume before the session starts, and both calls use
				// the same flurryID.
				FlurryAgent.Instance.init(Neocortex.flurryID);
				FlurryAgent.Instance.onStartSession(Neocortex.flurryID);
			}
		}
	}

	void OnApplicationQuit() {
		if (FlurryAgent.Instance != null){
			FlurryAgent.Instance.onEndSession();
		}
	}

	/// <summary>
	/// The coroutine is started by name, so StopCoroutine("ApplovinTimer") with the same string can
	/// cancel it.
	/// </summary>
	public void startTimerApplovin(){
		StartCoroutine("ApplovinTimer");
	}

	IEnumerator ApplovinTimer() {
		// Waits 15 seconds and then reports an AppLovin banner failure without checking any flag,
		// so the fallback runs whenever the coroutine gets this far.
		yield return new WaitForSeconds(15);
		_mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppLovin, NeocortexFallBack.AdTypeEnum.AdTypeBanner,Neocortex.requestedAdPosition);
	}

	public void startTimerAppodealBanner(){
		StartCoroutine("AppodealBannerTimer");
	}
	
	IEnumerator AppodealBannerTimer() {
		yield return new WaitForSeconds(15);
		// Falls back only if neither flag is set after 15 seconds. If Appodeal has already
		// answered either way, the timer does nothing and no second fallback is started for the
		// same request.
		if(!Neocortex.appodealBannerSuccess && !Neocortex.appodealBannerFailed){
			Debug.Log("AppodealBannerTimer timeout");
			_mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppodeal, NeocortexFallBack.AdTypeEnum.AdTypeBanner,Neocortex.requestedAdPosition);
		}
	}

	public void startTimerAppodealFullscreen(){
		StartCoroutine("AppodealFullscreenTimer");
	}
	
	IEnumerator AppodealFullscreenTimer() {
		// Full-screen requests get a 4-second window, shorter than the 15-second banner window.
		yield return new WaitForSeconds(4);
		if(!Neocortex.appodealFullscreenSuccess && !Neocortex.appodealFullscreenFailed){
			Debug.Log("AppodealFullscreenTimer timeout");
			_mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppodeal, NeocortexFallBack.AdTypeEnum.AdTypeFull,Neocortex.requestedAdPosition);
		}
	}


	//--------------------------------------AD Event Callbacks---------------------------------

	//NORDARO
	public void sendLog(string str){
		Debug.Log (str);
	}

	/// <summary>
	/// These Nordaro handlers only log; none of them reports success or failure to Neocortex.
	/// </summary>
	private void onAdLoadedEvent(){
		Debug.Log("NordaroManager onAdLoadedEvent");
	}
	
	private void onAdFailedEvent(){
		Debug.Log("NordaroManager onAdFailedEvent");
	}
	
	private void onFullScreenAdFailedEvent(){
		Debug.Log("NordaroManager onFullScreenAdFailedEvent");
	}
	
	private void onFullScreenAdLoadedEvent(){
		Debug.Log("NordaroManager onFullScreenAdLoadedEvent");
	}

	//APPLOVIN

	private void onAppLovinEventReceived(string ev){
		// The external hook runs before any handling here, so it sees every event, including ones
		// this method ignores.
		if (onAppLovinEventReceivedHook != null) { 
				onAppLovinEventReceivedHook(ev);
		}
		Debug.Log("AppLovin--"+ev);
		// Uses Contains rather than Equals, so any event whose text includes LOADEDINTER counts.
		// An interstitial load is only logged and is not reported to Neocortex.
		if(ev.Contains("LOADEDINTER")) {
			Debug.Log("Robinfallback>>AppLovin Loaded ");
		}
		else if (ev.Equals("LOADINTERFAILED")){
			// AppLovin load failures are only logged here. The banner fallback for AppLovin comes
			// from ApplovinTimer instead.
			Debug.Log("AppLovin LOADINTERFAILED");
	    }
		else if (ev.Equals("LOADBANNERFAILED")){
			Debug.Log("AppLovin Banner Fail");
		}
		else if (ev.Equals("LOADEDBANNER")){
			Debug.Log("AppLovin Banner Success");
			// A banner load is the only AppLovin event that reports success.
			_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAppLovin, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
		}
		
		// Starts a separate if chain, so the audio checks run even when one of the load branches
		// above has matched.
		if (ev.Equals("DISPLAYEDINTER") || ev.Equals("VIDEOBEGAN")) 
		{
			// Pauses all game audio while an AppLovin interstitial or video is on screen.
			AudioListener.pause = true;
		}
		if (ev.Equals("HIDDENINTER") || ev.Equals("VIDEOSTOPPED")){
			AudioListener.pause = false;
			// When the ad closes, audio resumes and the next interstitial is preloaded unless one
			// is already waiting.
			if(!AppLovin.HasPreloadedInterstitial()){
				AppLovin.PreloadInterstitial();
			}
		}
	}

	// MLSELF, NORDARO, NEOCORTEX
	public void onAdSessionStarted(string ofChannel) {
		Debug.Log("AdsEvent Session Started : "+ofChannel);
	}
	public void onAdSessionFailed(string ofChannel){
		Debug.Log("AdsEvent Session Failed : "+ofChannel);
	}
	  
	// Banner Callbacks
	public void onBannerAdLoaded(string ofChannel){
		Debug.Log("AdsEvent Banner Loaded : "+ofChannel);
		// Matches are exact and case-sensitive, and any other channel is only logged. For example,
		// "mlself" matches neither branch and reports nothing.
		if(ofChannel.Equals("MLSelf")) {
			Debug.Log("Robinfallback>> MLSelf onBannerAdLoaded");

			_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelMLSelf, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
		}
		else if (ofChannel.Equals("Nordaro")) {
			Debug.Log("Robinfallback>> Nordaro Banner Success");
			_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelNordaro, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
		}
	}

	public void onBannerAdFailed(string ofChannel){
		Debug.Log("AdsEvent Banner Failed : "+ofChannel);
		// Banner failures for these channels only log; nothing here starts a fallback.
		if(ofChannel.Equals("MLSelf")) {
			Debug.Log("Robinfallback>> MLSelf onBannerAdFailed");
		}
		else if (ofChannel.Equals("Nordaro")) {
			Debug.Log("Robinfallback>> Nordaro Banner Fail");
		}
	}

	public void onBannerAdNoFill(string ofChannel){
		// No-fill is logged the same way as failure and does not trigger a fallback either.
		Debug.Log("AdsEvent Banner NoFill : "+ofChannel);
		if(ofChannel.Equals("MLSelf")) {
			Debug.Log("Robinfallback>> MLSelf onBannerAdNoFill");
		}
		else if (ofChannel.Equals("Nordaro")) {
			Debug.Log("Robinfallback>> Nordaro onBannerAdNoFill");
		}
	}

	public void onBannerScreenAdShown(string ofChannel){
		Debug.Log("AdsEvent Banner Shown : "+ofChannel);
	}

	public void onBannerAdClicked(string ofChannel){
		Debug.Log("AdsEvent Banner Clicked : "+ofChannel);
	}
	public void onBannerAdExpanded(string ofChannel){
		Debug.Log("AdsEvent Banner Expanded : "+ofChannel);
	}

	public void onBannerAdCollapsed(string ofChannel){
		Debug.Log("AdsEvent Banner Collapsed : "+ofChannel);
	}

	public void onBannerAdDismissed(string ofChannel){
		Debug.Log("AdsEvent Banner Dismissed : "+ofChannel);
	}

	// Fullscreen Callbakcs
	public void onFullScreenAdLoaded(string ofChannel){
		Debug.Log("AdsEvent Full Loaded : "+ofChannel);
		// Full-screen loads follow the same exact-string rule as banners and report AdTypeFull for
		// the matched channel.
		if(ofChannel.Equals("MLSelf")) {
			Debug.Log("Robinfallback>> MLSelf onFullScreenAdLoaded");
			_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelMLSelf, NeocortexFallBack.AdTypeEnum.AdTypeFull);
		}
		else if (ofChannel.Equals("Nordaro")) {
			Debug.Log ("Robinfallback>> Nordaro onFullScreenAdLoaded");
			_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelNordaro, NeocortexFallBack.AdTypeEnum.AdTypeFull);
		}
	}

	public void onFullScreenAdFailed(string ofChannel){
		// Full-screen failures, no-fills and shows below only log, whatever the channel string.
		Debug.Log("AdsEvent Full Failed : "+ofChannel);
		if(ofChannel.Equals("MLSelf")) {
			Debug.Log("robinfallback>> MLSelf onFullScreenAdFailed");
		}
		else if (ofChannel.Equals("Nordaro")) {
			Debug.Log("robinfallback>> Nordaro onBannerAdLoaded");
		}
	}

	public void onFullScreenAdNoFill(string ofChannel){
		Debug.Log("AdsEvent Full NoFill : "+ofChannel);
		if(ofChannel.Equals("MLSelf")) {
			Debug.Log("robinfallback>> MLSelf onFullScreenAdNoFill");
		}
		else if (ofChannel.Equals("Nordaro")) {
			Debug.Log("robinfallback>> Nordaro onBannerAdLoaded");
		}
	}

	public void onFullScreenAdShown(string ofChannel){
		Debug.Log("AdsEvent Full Shown : "+ofChannel);
		if(ofChannel.Equals("MLSelf")) {
			Debug.Log("robinfallback>> MLSelf onFullScreenAdShown");
		}
		else if (ofChannel.Equals("Nordaro")) {
			Debug.Log("robinfallback>> Nordaro onBannerAdLoaded");
		}
	}

	public void onFullScreenAdClicked(string ofChannel){
		Debug.Log("AdsEvent Full Clicked : "+ofChannel);
	}
	
	public void onFullScreenAdDismissed(string ofChannel){
		Debug.Log("AdsEvent Full Dismissed : "+ofChannel);
	}

	public void onFullScreenAdClosed(string ofChannel){
		Debug.Log("AdsEvent Full Closed : "+ofChannel);
	}

	public void onFullScreenAdCached(string ofChannel){
		Debug.Log("AdsEvent Full Cached : "+ofChannel);
	}

	// More Callbacks
	public void onMoreAdLoaded(string ofChannel){
		Debug.Log("AdsEvent More Loaded : "+ofChannel);
	}

	public void onMoreAdFailed(string ofChannel){
		Debug.Log("AdsEvent More Failed : "+ofChannel);
	}

	public void onMoreAdNoFill(string ofChannel){
		Debug.Log("AdsEvent More NoFill : "+ofChannel);
	}

	public void onMoreAdShown(string ofChannel){
		Debug.Log("AdsEvent More Shown : "+ofChannel);
	}

	public void onMoreAdClicked(string ofChannel){
		Debug.Log("AdsEvent More Clicked : "+ofChannel);
	}
	public void onMoreAdDismissed(string ofChannel){
		Debug.Log("AdsEvent More Dismissed : "+ofChannel);
	}

	public void onMoreAdClosed(string ofChannel){
		Debug.Log("AdsEvent More Closed : "+ofChannel);
	}

	public void onMoreAdCached(string ofChannel){
		Debug.Log("AdsEvent More Cached : "+ofChannel);
	}

	// Video callbacks
	public void onVideoAdView(string ofChannel){
		Debug.Log("AdsEvent Video View : "+ofChannel);
	}
	
	public void onVideoAdCacheAvailable(string ofChannel){
		Debug.Log("AdsEvent Video CacheAvailable : "+ofChannel);
	}

	public void onVideoAdUnavailable(string ofChannel){
		Debug.Log("AdsEvent Video Unavailable : "+ofChannel);
	}

	public void onVideoAdStart(string ofChannel){
		Debug.Log("AdsEvent Video Start : "+ofChannel);
	}

	public void onVideoAdEnd(string ofChannel){
		Debug.Log("AdsEvent Video End : "+ofChannel);
	}

	//ADMOB

	public void HandleAdMobFullAdLoaded(object sender, System.EventArgs args) 
	{
		Debug.Log("Robinfallback>> admob fullscreen ad loaded : " );
		// Success is reported before the ad is shown, and Show runs only if the view says an ad is
		// loaded.
		_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAdMob, NeocortexFallBack.AdTypeEnum.AdTypeFull);
		if(_mInstance.admobFullView.IsLoaded()){
			_mInstance.admobFullView.Show();
		}
	}

	public void HandleAdMobBannerAdLoaded(object sender, System.EventArgs args) {
		Debug.Log("RobinFallback>> admob banner ad loaded : " );
		_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAdMob, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
	}
	
	public void HandleAdMobFullAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		Debug.Log("RobinFallback>> admob fullscreen ad failed : " + args.Message);
		// An AdMob full-screen failure hands the requested position on to the next channel in the
		// fallback chain.
		_mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAdMob, NeocortexFallBack.AdTypeEnum.AdTypeFull,Neocortex.requestedAdPosition);
	}
	
	public void HandleAdMobBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		Debug.Log("RobinFallback>> admob banner ad failed : " + args.Message);
		// An AdMob banner failure takes the same fallback path, tagged as a banner.
		_mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAdMob, NeocortexFallBack.AdTypeEnum.AdTypeBanner,Neocortex.requestedAdPosition);
	}


	//VUNGLE

	public void onAdStartedEvent(){
		Debug.Log("onAdStartedEvent");
	}
	
	public void onAdEndedEvent(){
		Debug.Log("onAdEndedEvent");
	}
	
	public void onAdViewedEvent(double watched, double length){
		Debug.Log("onAdViewedEvent. watched: " + watched + ", length: " + length);
	}
	
	public void onCachedAdAvailableEvent(){
		Debug.Log("onCachedAdAvailableEvent");
	}

	// chartboost
	// Called when an interstitial has been received, before it is presented on screen
	public void showInterstitial(CBLocation obj)
	{
		Debug.Log("Robinfallback>> chartboost showInterstitial");
		// Receiving a Chartboost interstitial counts as full-screen success, before the ad is
		// presented.
		_mInstance.HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelChartboost, NeocortexFallBack.AdTypeEnum.AdTypeFull);
	}
	
	// Called when an interstitial has failed to come back from the server
	public void didFailToLoadInterstitial(CBLocation arg)
	{
		Debug.Log("Robinfallback>> chartboost didFailToLoadInterstitial");
		// A Chartboost load failure starts the full-screen fallback for the requested position.
		_mInstance.HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelChartboost, NeocortexFallBack.AdTypeEnum.AdTypeFull,Neocortex.requestedAdPosition);
	}

	// custvid


	public void OnVideoStarted() {
		Debug.Log("robin Video start");
	}// custom log

	
	public void OnVideoFinished(bool ad_shown) {
		Debug.Log("robin on video finished with "+ ad_shown);
	
		// Only the log message depends on ad_shown; no reward or report follows either way.
		if(ad_shown==true){
			Debug.Log("Full ad viewed by user");
		}

		else{
			Debug.Log("skiped");

		}
	} // custom log


	//adcolony
	public void OnAdAvailabilityChange(bool available, string zoneIdChanged) {
	}

	public void OnV4VCResult(bool success, string currencyName, int currencyAwarded) {
		
		// show in UI changes
		Debug.Log("OnV4VCResult:NCEventsHandler");
		// With no listener attached, the reward result is only logged.
		if(UpdateCurrencyText!=null){
			Debug.Log("delegate is not null ");
			UpdateCurrencyText(success,currencyName,currencyAwarded);
			
		}
	}


}
