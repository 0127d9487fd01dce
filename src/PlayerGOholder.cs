/*
 * Keeps one persistent set of 22 pooled player models, 11 for each side. Awake makes the first
 * instance the shared singleton and builds the models from a prefab chosen by build settings. Each
 * model gets string ids for itself and for each of its components. generatePlayers later fills
 * those same models with roster data, assigns captains and resolves bowling orders by key name.
 * Other methods apply one action to every model on both sides. During a running match, Update
 * refreshes one model per frame in a rolling cycle.
 */
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

[RuntimeSerializable(typeof(MonoBehaviour), true, false)]
public class PlayerGOholder : MonoBehaviour {
	public Transform parentYour;
	public Transform parentOppo;
	/// <summary>
	/// Shared singleton, set only by the first Awake; later duplicates destroy themselves.
	/// </summary>
	public static PlayerGOholder pp;
    public Player[] yourPlayers;
    public Player[] oppPlayers;
    public Player player_LowEndDevices;
    public Player player_HighEndDevices;
    /// <summary>
    /// Round-robin cursor for getPlayer(). It is incremented before use, so the first call returns
    /// yourPlayers[1], not [0].
    /// </summary>
    private int getPlayerActiveIndex = 0;
    /// <summary>
    /// Cycle position for Update. It advances once per frame, and -1 means a cycle has just
    /// finished.
    /// </summary>
    private int refreshIndex;

    /// <summary>
    /// Resolves to (-1030, 0, -1430). Models spawn here and are moved back here on reset.
    /// </summary>
    Vector3 instantiatingPos = -Vector3.forward * 1430 - Vector3.right * (103 * 10);
    /// <summary>
    /// Starts true and is never changed here, so refreshing runs whenever the match state matches.
    /// </summary>
    private bool isRefreshingModels = true;
    public void generateModels()
    {
        // An empty opponent array is the only sign that the models are not built yet. Any
        // non-empty array skips generation entirely.
        if (oppPlayers.Length == 0)//not generated yet
        {
            MyDebug.log("ModelsAlready Generated ", this);
            Player playerPrefab = null;
            // The prefab that is not used is cleared, so only one device variant stays referenced.
            if (CustomBuildSettings.isForHighEndDevices)
            {
                playerPrefab = player_HighEndDevices;
                player_LowEndDevices = null;
            }
            else
            {
                playerPrefab = player_LowEndDevices;
                player_HighEndDevices = null;
            }

            yourPlayers = new Player[11];
            oppPlayers = new Player[11];
            int counter = 1;
            for(int i = 0;i<11;i++)
			{
				yourPlayers[i]=Instantiate(playerPrefab,instantiatingPos,Quaternion.identity);
				yourPlayers [i].transform.SetParent (parentYour);
                // Your players get object ids "1" to "11" and opponents get "12" to "22".
                // Components get the player id followed by a counter. For example, when i is 1,
                // the object id is "2" and the components are "21", "22" and so on.
                yourPlayers[i].GetComponent<UIDSystem>().SetGameObjectUID((i + 1).ToString());
                // The counter restarts for each player, so component numbering is per model.
                counter = 1;
                foreach (Component component in yourPlayers[i].gameObject.GetComponents(typeof(Component)))
                {
                    // Matching on the full type name excludes only the id component itself from
                    // numbering.
                    if (component.GetType().ToString() != "VoxelBusters.RuntimeSerialization.UIDSystem")
                    {
                        yourPlayers[i].GetComponent<UIDSystem>().Set(component, (i + 1).ToString() + counter.ToString());
                        counter++;
                    }
                }
				oppPlayers[i]=Instantiate(playerPrefab,instantiatingPos,Quaternion.identity);
				oppPlayers [i].transform.SetParent (parentOppo);
                oppPlayers[i].GetComponent<UIDSystem>().SetGameObjectUID((i + 12).ToString());
                counter = 1;
                foreach (Component component in oppPlayers[i].gameObject.GetComponents(typeof(Component)))
                {
                    if (component.GetType().ToString() != "VoxelBusters.RuntimeSerialization.UIDSystem")
                    {
                        oppPlayers[i].GetComponent<UIDSystem>().Set(component, (i + 12).ToString() + counter.ToString());
                        counter++;
                    }
                }
			}
		}
		else//models generated already
		{
			MyDebug.log("ModelsAlready Generated Already Created",this);
		}
	}
	/// <summary>
	/// Returns every model to the spawn point and clears its look and data, so the pool can be
	/// reused.
	/// </summary>
	public void resetPlayerPositions()
	{
		foreach(Player player in yourPlayers)
		{
			player.transform.position=instantiatingPos;
			player.playerRenderer.deRefrenceLook();
            player.resetAllData();
            
		}
        foreach (Player player in oppPlayers)
		{
			player.transform.position=instantiatingPos;
			player.playerRenderer.deRefrenceLook();
            player.resetAllData();
		}
	}
    /// <summary>
    /// Builds the models if needed, then advances and wraps the cursor. From index 10, ++ gives 11,
    /// which is at least 11, so it wraps to 0. The returned model may already be in use elsewhere.
    /// </summary>
    public Player getPlayer(){
        MyDebug.log("Caution:: get Player called, may cause issues if changes are made to the getted player if its in use..", this);
		generateModels();
		if((++getPlayerActiveIndex)>=yourPlayers.Length)
			getPlayerActiveIndex=0;
		return yourPlayers[getPlayerActiveIndex];
    }
	/// <summary>
	/// Searches your side before the opponents, and the first keyName match wins. It logs an error
	/// and returns null when nothing matches.
	/// </summary>
	public Player getPlayer(string playerKey)
	{
		foreach(Player player in yourPlayers)
		{
			if(player.info.keyName==playerKey)
				return player;
		}
        foreach (Player player in oppPlayers)
		{
			if(player.info.keyName==playerKey)
				return player;
		}
		MyDebug.logError("PlayerNOT Present");
		return null;
	}
	public void setAnimatorSpeed1()
	{
		foreach(Player player in yourPlayers)
		{
			player.animator.speed=1;
		}
        foreach (Player player in oppPlayers)
		{
			player.animator.speed=1;
		}
	}
	/// <summary>
	/// Needs generateModels to have run first. Roster infos are copied onto the pooled models by
	/// index, so a roster longer than 11 would index past the arrays.
	/// </summary>
	public void generatePlayers()
	{
		MyDebug.log ("<color=green> Creating YOUR TEAM players </color>",this);
		Team team = Match.mmd.yourTeam;
		PlayerInfo[] playerInfos=team.rosterPlayerInfos;
		for(int i =0;i<playerInfos.Length;i++)
		{
			yourPlayers[i].info=playerInfos[i];
			yourPlayers[i].createPlayer(AllModelDefinations.amd.getModelDefination(playerInfos[i].modelDefinationPrefabName));
			MyDebug.log("PLAYER: <color=green> "+yourPlayers[i].info.fullName +"</color>",this);
		}
		// The team is given the pooled array itself, not a copy, so changes made through either
		// reference are seen by both.
		team.rosterPlayers=yourPlayers;
		// captainIndex indexes the same pooled array, after its info has been assigned.
		team.captain=yourPlayers [team.captainIndex];
		team.captain.isCaptain = true;
		MyDebug.log("Is Captain : "+ team.captain.info.fullName,this);

		MyDebug.log ("<color=green> Creating OPPONENT TEAM players </color>",this);
		Team team2 = Match.mmd.opponentTeam;
		playerInfos=team2.rosterPlayerInfos;
		for(int i =0;i<playerInfos.Length;i++)
		{
			oppPlayers[i].info=playerInfos[i];
			oppPlayers[i].createPlayer(AllModelDefinations.amd.getModelDefination(playerInfos[i].modelDefinationPrefabName));
			MyDebug.log("PLAYER: <color=green> "+oppPlayers[i].info.fullName +"</color>",this);
		}
		team2.rosterPlayers=oppPlayers;
		team2.captain=oppPlayers [team2.captainIndex];
		team2.captain.isCaptain=true;
		MyDebug.log("Is Captain : "+ team2.captain.info.fullName,this);
        // Bowling orders are resolved only after both sides have their info, because lookup by key
        // searches both arrays.
        setBowlingOrder(team2);
        setBowlingOrder(team);
	}
	/// <summary>
	/// Maps each key name in bowlingOrder to its model, in order. A key that is not found leaves a
	/// null entry.
	/// </summary>
	void setBowlingOrder(Team team)
	{
		team.bowlers=new Player[team.bowlingOrder.Length];
		for(int i=0;i<team.bowlingOrder.Length;i++)
		{
            team.bowlers[i] = getPlayer(team.bowlingOrder[i]);
		}
	}
	public void resetPlayerMachines()
	{
        foreach (Player player in yourPlayers)
		{
			player.resetPlayerMachine();
		}
        foreach (Player player in oppPlayers)
		{
            player.resetPlayerMachine();
		}
	}
    public void hideDemoBallInHand()
    {
        foreach (Player player in yourPlayers)
        {
            player.playerRenderer.hideDemoBallInHand();
        }
        foreach (Player player in oppPlayers)
        {
            player.playerRenderer.hideDemoBallInHand();
        }
    }
	/// <summary>
	/// A second holder destroys its component and its GameObject. The first holder survives scene
	/// loads and builds the models straight away for menu use.
	/// </summary>
	void Awake()
	{
		MyDebug.log("Awake _ Player GO Holder ");
		if (pp != null) {
			if(pp!=this){
				Destroy(this);
                DestroyImmediate(gameObject);}
		}
		else
		{
			DontDestroyOnLoad (this);
			pp=this;
            generateModels();//default model for menu display, will refrence match model on match start
		}
	}
	void Start () {
	}

    /// <summary>
    /// Returns true as soon as any model on either side is still running, checking your side first.
    /// </summary>
    public bool checkIfPlayersStillRunning()
    {
        foreach (Player player in yourPlayers)
            if(player.playerStillRunning ==true)
                {
                    return true;
                }
   
        foreach (Player player in oppPlayers)
            if (player.playerStillRunning == true)
            {
                return true;
            }
        return false;
    }
    /// <summary>
    /// Applies one LOD distance to all 22 renderers.
    /// </summary>
    public void setModelLODFromQualitySettings(float LODDistance)
    {
        foreach (Player player in yourPlayers)
            player.playerRenderer.LODdistance = LODDistance;
        foreach (Player player in oppPlayers)
            player.playerRenderer.LODdistance = LODDistance;
    }
    public void StopTheCoroutines()
    {
        //for running on run time so od need to StopCoroutine by method
        foreach (Player player in yourPlayers)
            player.StopAllCoroutines();
        foreach (Player player in oppPlayers)
            player.StopAllCoroutines();
    }

    /// <summary>
    /// The first cycle starts at index 1, because the index is incremented before use. When it
    /// reaches 22 it is set to -1, so that frame refreshes nothing and the next frame starts again
    /// at 0. The index maps across your players and then the opponents.
    /// </summary>
    void Update()
    {
        if (GameManager.gm && GameManager.gm.currentState == "MatchRunning1" && isRefreshingModels)
        {
            refreshIndex++;
            if (refreshIndex < yourPlayers.Length)
                yourPlayers[refreshIndex].playerRenderer.refreshModel();
            else if (refreshIndex < yourPlayers.Length + oppPlayers.Length)
                oppPlayers[refreshIndex - yourPlayers.Length].playerRenderer.refreshModel();
            else
                refreshIndex = -1;
        }
    }
}
