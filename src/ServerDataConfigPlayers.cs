/*
 * Loads the player list once per run. After the splash scene reports obbIsAvailable, it takes the
 * cached file, or else the bundled Players resource, then asks the config server for the next
 * version. Whichever comes first decides what is parsed: a server answer, a failed request or the
 * 20 s timeout in Update. deserializeFromString runs its body only once. Results, local text,
 * version and the text to cache live in static fields, so they outlive this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using System.Net;
using System;
using Pathfinding.Serialization.JsonFx;

/// <summary>
/// The players' twin of ServerDataConfigTeams. It reads the players from the cached file, else from
/// the bundled Players resource, then asks the config server for a version newer than _curVersion.
/// A long answer is parsed (and kept in storageBuilder, which the teams class writes to the cache);
/// a short one, a failure or 20 s without an answer parse the local data instead.
/// TransactionComplete is set once the players are parsed.
/// </summary>
public class ServerDataConfigPlayers : MonoBehaviour {

    /// <summary>
    /// Set when the request goes out; Update counts requestTime only after that.
    /// </summary>
    public bool requestSent;
    public float requestTime = 0f;

    /// <summary>
    /// results is static, so every RootObject shares one list, and it is read through the type
    /// after deserialization.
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
        public string keyname { get; set; }
        public string shortname { get; set; }
        public string fullname { get; set; }
        public string ModelDefinationPrefabName { get; set; }
        public int age { get; set; }
        public int dobday { get; set; }
        public int dobmonth { get; set; }
        public int dobyear { get; set; }
        public bool isrighthanded { get; set; }
        public bool isrighthandedbowler { get; set; }
        public float abilityrunning { get; set; }
        public float abilitybatting { get; set; }
        public float abilitybowling { get; set; }
        public float abilitywicketkeeping { get; set; }
        public float abilityfielding { get; set; }
        public bool abilityisspinbowler { get; set; }
        public bool abilityisfastbolwer { get; set; }
        public bool abilityissfastbowler { get; set; }
        public float minTurn { get; set; }
        public float maxTurn { get; set; }
        public float ballVelMin { get; set; }
        public float ballVelMax { get; set; }
        public int centuries { get; set; }
        public int fifties { get; set; }
        public float battingaverage { get; set; }
        public int runsscored { get; set; }
        public int fivewickethall { get; set; }
        public float bowlingaverage { get; set; }
        /// <summary>
        /// The data version of this entry; the largest across all entries becomes _curVersion.
        /// </summary>
        public int version { get; set; }
    }

    private TextAsset bindataPlayers;
    string read;

    static ServerDataConfigPlayers instance;
    public static StringBuilder playerDataResources;
    public static StringBuilder storageBuilder;
    public static string persistentDataPath;
    /// <summary>
    /// Highest data version known; the request asks for the one above it.
    /// </summary>
    public static int _curVersion;
    public static bool TransactionComplete = false;
    void Awake()
    {
        UnityEngine.Debug.Log("<color=white> AWAKE - ServerDataConfigPlayers </color>");
        persistentDataPath = Application.persistentDataPath + "/Players.txt";
        // The version saved by the teams class once the last data was loaded.
        _curVersion = PlayerPrefs.GetInt("JsonVersion", 0);

        // A second copy destroys itself so only the first fetches; the first is kept across scene
        // loads.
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

    public IEnumerator AwakeCoRoutine()
    {

        while (true)
        {
            // Polls every half second until the splash scene has its instance and reports
            // obbIsAvailable; nothing is read before that.
            if (SplashSceneScript.instance != null && SplashSceneScript.instance.obbIsAvailable)
            {
                Debug.Log("ServerDatConfigPlayers Obb Available");
                break;
            }
            yield return new WaitForSeconds(0.5f);
        }
        yield return 0;

        // A cached file wins over the bundled resource; 50000 is only the starting capacity, and
        // the builder grows past it when needed.
        if (System.IO.File.Exists(persistentDataPath))
        {
            MyDebug.log("DATA FROM PERSISTENT DATA PATH PLAYERS : " + persistentDataPath);
            string read = System.IO.File.ReadAllText(persistentDataPath);
            playerDataResources = new StringBuilder();
            playerDataResources.Capacity = 50000;
            playerDataResources.Append(read);
        }
        else
        {
            MyDebug.log("DATA FROM RESOURCE FOLDER PLAYERS");

            bindataPlayers = Resources.Load("Players", typeof(TextAsset)) as TextAsset;
            playerDataResources = new StringBuilder();
            playerDataResources.Capacity = 50000;
            playerDataResources.Append(bindataPlayers.ToString());
        }


        storageBuilder = new StringBuilder();
        storageBuilder.Capacity = 50000;

        // Reset before the request so the 20 s timeout counts from now.
        requestTime = 0f;
        getRequest();
    }

    void Update()
    {
        if (requestSent)
        {
            requestTime += Time.deltaTime;
            // Fires only inside the 20 to 30 s window, and setting 40 moves past it, so the
            // fallback parse runs once. If an answer was already parsed, TransactionComplete makes
            // this call do nothing.
            if (requestTime > 20f && requestTime < 30f)
            {
                deserializeFromString(playerDataResources.ToString());

                requestTime = 40f;
            }
        }

    }
    public void getRequest()
    {
        requestSent = true;
        try
        {

            // Asks for the version after the one held: with _curVersion 7 the URL ends ver=8.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://config.gameconfig.example/2/players?ver=" + (_curVersion + 1));

            request.Method = "GET";
            // The callback runs on a thread-pool thread rather than Unity's main thread, so
            // parsing is locked against the timeout path in Update.
            request.BeginGetResponse(new AsyncCallback(GetResponseCallback), request);
        }
        catch (Exception ex)
        {
            MyDebug.log("Exeption in getRequest Players" + ex.Message);
        }
    }
    private void GetResponseCallback(IAsyncResult asynchronousResult)
    {
        try
        {
            HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;
            HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);
            Stream streamResponse = response.GetResponseStream();
            StreamReader streamRead = new StreamReader(streamResponse);
            read = streamRead.ReadToEnd();
            //Close the stream objects  
            streamResponse.Close();
            streamRead.Close();

            //Release the HttpWebResponse Resource  
            response.Close();
            // The raw answer is kept whatever its length.
            storageBuilder.Append(read);
            MyDebug.log("sting read Players " + read);
            // A reply under 50 characters means nothing newer: {"results":[]} has 14, so the local
            // data is parsed instead.
            if (read.Length < 50)
            {
                deserializeFromString(playerDataResources.ToString());
            }
            else
            {
                deserializeFromString(read);
            }


        }
        catch (Exception ex)
        {
            MyDebug.log("Exeption in GetResponseCallback Players" + ex.Message);
            // The answer that failed is not cached; the data parsed instead is.
            storageBuilder = playerDataResources;
            deserializeFromString(playerDataResources.ToString());
        }
    }
    //Deserialize 	
    public void deserializeFromString(string str)
    {
        lock (this)
        {
            // The first caller wins; a later answer or timeout finds TransactionComplete set and
            // is ignored.
            if (!TransactionComplete)
            {
                robj = JsonReader.Deserialize<RootObject>(str);
                // The newest version among the players is the one the data now has.
                foreach (Result result in RootObject.results)
                {
                    // Example: held 7 and entries with versions 5 and 8 give 8; a list of lower
                    // versions leaves 7.
                    _curVersion = Mathf.Max(_curVersion, result.version);
                }
                TransactionComplete = true;
            }
        }
    }
}
