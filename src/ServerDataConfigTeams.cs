/*
 * Loads team configuration JSON and starts game data initialisation once player data is ready too.
 * A single instance, kept across scenes, waits until SplashSceneScript reports obbIsAvailable. It
 * then reads a cached copy from the persistent data path, or the bundled resource if there is
 * none, and sends an asynchronous GET for the next version. The first source to reach
 * deserializeFromString is the one parsed: the server reply, the cached copy after an error or
 * short reply, or the cached copy after a 20 second timeout. Update then waits for
 * ServerDataConfigPlayers, initialises player and team data, saves new server data to disk and
 * deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using System.Net;
using System;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Pathfinding.Serialization.JsonFx;

public class ServerDataConfigTeams : MonoBehaviour {

    public string strJson;
    /// <summary>
    /// Set by getRequest; both the initialisation check and the timeout in Update start only after
    /// it is true.
    /// </summary>
    public bool requestSent;
    /// <summary>
    /// Seconds since the request was sent, counted in Update to trigger the timeout fallback.
    /// </summary>
    public float requestTime = 0f;

    /// <summary>
    /// Holds the single parse made by deserializeFromString.
    /// </summary>
    public RootObject robj = new RootObject();
    [System.Serializable]
    public class RootObject
    {
        public static List<Result> results { get; set; }
    }
    [System.Serializable]
    public class Result
    {
        public string archrivals { get; set; }
        public string createdAt { get; set; }
        public string name { get; set; }
        public string objectId { get; set; }
        public List<string> players { get; set; }
        public List<string> bowlingOrder { get; set; }
        public string shortname { get; set; }
        public string updatedAt { get; set; }
        public int version { get; set; }
        public int rank { get; set; }
        public int wins { get; set; }
        public int losses { get; set; }
        public int matches { get; set; }
        public int captain { get; set; }
    }

    private TextAsset bindataTeam;
    /// <summary>
    /// Raw server reply, written by GetResponseCallback; Update saves files only when it holds more
    /// than 50 characters.
    /// </summary>
    string read;

    public static System.Action<string> callback;
    /// <summary>
    /// First instance created; any later one is destroyed in Awake.
    /// </summary>
    static ServerDataConfigTeams instance;
    /// <summary>
    /// Cached or bundled team JSON, used whenever the server reply is not.
    /// </summary>
    public static StringBuilder teamDataResources;
    /// <summary>
    /// Text written to the team file on the persistent data path; after a failed request it becomes
    /// the same builder as teamDataResources.
    /// </summary>
    public static StringBuilder storageBuilder;
    public static StringBuilder teamPersistentData;
    public static string persistentDataPathTeam;
    /// <summary>
    /// Becomes true only when Update has finished initialising player and team data.
    /// </summary>
    public static bool serverDataLoadingComplete = false;
    void Awake()
    {
        UnityEngine.Debug.Log("<color=white> AWAKE - ServerDataConfigTeams </color>");
        persistentDataPathTeam = Application.persistentDataPath + "/File.txt";

        // Keeps one loader alive across scene loads, so the request is sent only once.
        if (instance != null)
        {
            if (instance != this)
            {
                Destroy(this);
                DestroyImmediate(gameObject);
            }
        }
        else
        {
            DontDestroyOnLoad(this);
            instance = this;

            StartCoroutine(AwakeCoRoutine());
        }
    }
    
    bool canInitialise = false;
   
    public IEnumerator AwakeCoRoutine()
    {

        // Polls every half second; nothing is loaded until the splash scene reports
        // obbIsAvailable.
        while (true)
        {
            if (SplashSceneScript.instance != null && SplashSceneScript.instance.obbIsAvailable)
            {
                Debug.Log("ServerDatConfigTeams Obb Available");
                break;
            }
            yield return new WaitForSeconds(0.5f);
        }
        yield return 0;

        // A file saved by an earlier run takes priority over the JSON bundled with the build.
        if (System.IO.File.Exists(persistentDataPathTeam))
        {
             MyDebug.log("DATA FROM PERSISTENT DATA PATH TEAM : " + persistentDataPathTeam);
            string read = System.IO.File.ReadAllText(persistentDataPathTeam);
            teamDataResources = new StringBuilder();
            teamDataResources.Capacity = 50000;
            teamDataResources.Append(read);
        }
        else
        {
             MyDebug.log("DATA FROM RESOURCE FOLDER TEAM");

            bindataTeam = Resources.Load("File", typeof(TextAsset)) as TextAsset;
            teamDataResources = new StringBuilder();
            teamDataResources.Capacity = 50000;
            teamDataResources.Append(bindataTeam.ToString());
        }


        storageBuilder = new StringBuilder();
        storageBuilder.Capacity = 50000;

        requestTime = 0f;
        getRequest();
    }

    void Update()
    {
        // Needs a parsed team result, finished player data and a sent request; clearing
        // canInitialise keeps this block from running twice.
        if (canInitialise && ServerDataConfigPlayers.TransactionComplete && requestSent)
        {
            MyDebug.log("update of teams class running...");
            canInitialise = false;
            AllPlayerData.apd.Initialize();
            AllTeamData.atd.Initilise();
            PlayerPrefCountry.instance.checkTimeZone();

            serverDataLoadingComplete = true;

            // Deactivating the object stops Update, which also stops the timeout counter.
            this.gameObject.SetActive(false);

            PlayerPrefs.SetInt("JsonVersion", ServerDataConfigPlayers._curVersion);

            MyDebug.log("  CUR VERSION ----------  " + ServerDataConfigPlayers._curVersion);

            // A reply over 50 characters counts as new data, so both team and player text are
            // saved for the next launch to read instead of the bundled copy.
            if (read != null && read.Length > 50)
            {


                if (!System.IO.File.Exists(persistentDataPathTeam))
                {
                    MyDebug.log("inside team file creation..... When file does not exist");
                    System.IO.File.WriteAllText(persistentDataPathTeam, storageBuilder.ToString());
                   
                }
                else if (System.IO.File.Exists(persistentDataPathTeam))
                {
                    MyDebug.log("inside team file creation..... When file exist");
                    System.IO.File.WriteAllText(persistentDataPathTeam, storageBuilder.ToString());
                   
                }
                MyDebug.log("  NEW DATA FOR TEAMS INSERTED ");


                if (!System.IO.File.Exists(ServerDataConfigPlayers.persistentDataPath))
                {
                    MyDebug.log("inside Player file creation..... When file does not exist");
                    System.IO.File.WriteAllText(ServerDataConfigPlayers.persistentDataPath, ServerDataConfigPlayers.storageBuilder.ToString());
                }
                else if (System.IO.File.Exists(ServerDataConfigPlayers.persistentDataPath))
                {
                    MyDebug.log("inside Player file creation..... When file exist");
                    System.IO.File.WriteAllText(ServerDataConfigPlayers.persistentDataPath, ServerDataConfigPlayers.storageBuilder.ToString());
                   
                }
                MyDebug.log("  NEW DATA FOR PLAYERS INSERTED ");

               
            }
         
        }
       
        if (requestSent)
        {
            requestTime += Time.deltaTime;
            // The 20–30 second window with the jump to 40 makes the fallback fire once: at 20.02 s
            // it parses, and requestTime then stays above 30.
            if (requestTime > 20f && requestTime < 30f)
            {
                // Does nothing if a parse already happened, because deserializeFromString checks
                // canInitialise.
                deserializeFromString(teamDataResources.ToString());

                requestTime = 40f;
            }
        }
        
    }
    public void getRequest()
    {
        requestSent = true;
        try
        {

            // Asks for the version after the current one, so with _curVersion 7 the query is
            // ver=8.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://config.gameconfig.example/2/teams?ver=" + ((ServerDataConfigPlayers._curVersion)+1));

            request.Method = "GET";
            // GetResponseCallback runs on a worker thread, not on Unity's main thread.
            request.BeginGetResponse(new AsyncCallback(GetResponseCallback), request);
        }
        catch (Exception ex)
        {
            // If the request cannot start, nothing is parsed until the 20 second timeout in
            // Update.
            MyDebug.log("Exeption in getAds" + ex.Message);
        }
    }
    /// <summary>
    /// Reads the whole reply, adds it to storageBuilder and parses either the reply or the cached
    /// copy.
    /// </summary>
    private void GetResponseCallback(IAsyncResult asynchronousResult)
    {
        try
        {
            MyDebug.log("sting read 7777777777");
            HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;
            MyDebug.log("sting read 8888888888");
            HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);
            MyDebug.log("sting read 99999999999");
            Stream streamResponse = response.GetResponseStream();
            MyDebug.log("sting read 1010101010101010");
            StreamReader streamRead = new StreamReader(streamResponse);
            MyDebug.log("sting read 1111111111111111");
            read = streamRead.ReadToEnd();
            MyDebug.log("sting read 121211212121121212");
            //Close the stream objects  
            streamResponse.Close();
            streamRead.Close();

            //Release the HttpWebResponse Resource  
            response.Close();
            storageBuilder.Append(read);
            MyDebug.log("sting read Teams 1313131313131313" + read);
            // A reply shorter than 50 characters means no newer data, so the cached copy is
            // parsed; Update's own length check keeps the short reply from being saved.
            if (read.Length < 50)
            {
                deserializeFromString(teamDataResources.ToString());
            }
            else
            {
                deserializeFromString(read);
            }


        }
        catch (Exception ex)
        {
            MyDebug.log("<color=red>ggggex</color>");
            MyDebug.log("Exeption in GetResponseCallback Teams" + ex.Message);
            // The answer that failed is not cached; the data parsed instead is.
            storageBuilder = teamDataResources;
            deserializeFromString(teamDataResources.ToString());
        }
    }
    //Deserialize 	
    public void deserializeFromString(string str)
    {
        // The lock is needed because the response callback thread and Update can both call this.
        lock (this)
        {
            // Only the first call parses; later calls are ignored while canInitialise is still
            // true.
            if (!canInitialise)
            {
                robj = JsonReader.Deserialize<RootObject>(str);
                MyDebug.log("<color=red>ggggex5</color>");
                canInitialise = true;
            }
        }
    }
}
