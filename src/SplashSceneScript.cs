/*
 * Runs the splash sequence. It shows one splash panel for 3 seconds, then the game splash for 3
 * more, while Start plays the crowd clip. Once the coroutine clears IsRunningSplashCoroutine,
 * Update polls for server data, and loadMenu then waits for an HTTP check before choosing the next
 * scene. A first run goes to MainMenu; later runs go to DailyRewards when a reward is available,
 * and to MainMenu otherwise.
 */
using UnityEngine;
using System.Collections;

using NeocortexData;

public class SplashSceneScript : MonoBehaviour {

	public GameObject nordaroSplash;
	public GameObject gameSplashRoot;

	public static SplashSceneScript instance;

	private Neocortex ncObj;
	private float timeTicker;
	private bool ObbRequested;
	
	public bool obbIsAvailable;
	
	/// <summary>
	/// Starts true, so Update does nothing until SwitchSplashScreen finishes.
	/// </summary>
	public bool IsRunningSplashCoroutine = true;
	
	/// <summary>
	/// Sets the frame cap and resolution, using 66% of the current size with int truncation. For
	/// example, 1920×1080 becomes 1267×712, fullscreen at 25 Hz.
	/// </summary>
	void Awake(){

		Debug.Log("<color=white> AWAKE - SplashSceneScript </color>");
		
		//Set FPS
		Application.targetFrameRate = 25;
		
		//set resolution
		Screen.SetResolution((int)(Screen.currentResolution.width*0.66f),(int)(Screen.currentResolution.height*0.66f),true,25);
		
		//instances
		ncObj = Neocortex.getInstance();
		instance = this;

		Debug.Log("YO:10");
	}


	
	// Use this for initialization
	void Start () {

		Debug.Log("<color=white> START - SplashSceneScript </color>");


		timeTicker = 0f;
		StartCoroutine( SwitchSplashScreen() );
		SfxPlayer.sp.playSound( SplashAudio.sa.crowdSound);

		Debug.Log("YO:11");


		Debug.Log("YO:12");
				
		
		Supersonic.Agent.start();
		Supersonic.Agent.reportAppStarted();


		//Tapjoy
		TapjoyUnity.Tapjoy.SetGcmSender("YOUR_GCM_SENDER_ID");

	}
	
	
	private IEnumerator SwitchSplashScreen(){
		
		MyDebug.log("[MY] Splash Ienumerator Starts");
		IsRunningSplashCoroutine = true;
		
		nordaroSplash.SetActive(true);
		gameSplashRoot.SetActive(false);
		obbIsAvailable = true;
		yield return new WaitForSeconds(3f);

		nordaroSplash.SetActive(false);
		gameSplashRoot.SetActive(true);


		yield return new WaitForSeconds(3f);




		Debug.Log("SPlashs 1!");



		Debug.Log("SPlashs 2!");









		IsRunningSplashCoroutine = false;

		MyDebug.log("[MY] Waiting request Neocortex 3");




	}
	

	// Update is called once per frame
	void Update () {
		if( !IsRunningSplashCoroutine )
		{
			timeTicker += Time.deltaTime; 
			// Once the ticker passes 3 seconds, server data is checked. If it is not ready, the
			// ticker resets to 0 and waits another 3 seconds. If it is ready, the ticker jumps to
			// 20, outside the window, so loadMenu starts only once.
			if( timeTicker > 3f  &&  timeTicker < 5f){
				
				
				if( ServerDataConfigTeams.serverDataLoadingComplete){
					timeTicker = 20;
					StartCoroutine( loadMenu() );
				}else{
					timeTicker = 0;
				}
				
			}
		}
		
	}
	
	IEnumerator loadMenu(){
		SfxPlayer.sp.stopAll();  
		



		Debug.Log("UNITY_ANDROID");
		// Polls once per frame until isHttpDone returns true, with no timeout.
		while( true ){
			bool isLoaded = ncObj.isHttpDone();
			Debug.Log("UNITY_ANDROID 1" +isLoaded);
			if( isLoaded ){
				Debug.Log("UNITY_ANDROID 3");
					// A missing FirstTimePlaying key reads as 0, so a fresh install goes to
					// MainMenu and the key is then stored as 1.
					if (PlayerPrefs.GetInt("FirstTimePlaying") == 0){
						Application.LoadLevel("MainMenu");
						PlayerPrefs.SetInt("FirstTimePlaying", 1);
					}
					else
					{
						if (com.niobiumstudios.dailyrewards.DailyRewards.instance.isRewardAvailable())
							Application.LoadLevel("DailyRewards");
						else
							Application.LoadLevel("MainMenu");
					}

				break;
			}
			yield return 0;
		}



		yield return 0;
	}



}
