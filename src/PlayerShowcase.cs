/*
 * Shows one player model at showPlayerAt. Start takes a Player from PlayerGOholder.pp, places it,
 * and builds the model named by the playerIndex entry of AllPlayerData with the "Bowler2"
 * high-poly role. nextPlayer and prevPlayer step the index and rebuild the same Player and its
 * name label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerShowcase : MonoBehaviour {

	Player p1;
	public Transform showPlayerAt;
	public Text playerName;
	public int playerIndex;

	// Use this for initialization
	void Start () {
		p1= PlayerGOholder.pp.getPlayer();
		p1.transform.position = showPlayerAt.position;
		p1.transform.rotation = showPlayerAt.rotation;
		p1.createPlayer(AllModelDefinations.amd.getModelDefination(AllPlayerData.apd.allplayerInfo[playerIndex].modelDefinationPrefabName));
		p1.playerRenderer.createHighPolyRole ("Bowler2");
		playerName.text = AllPlayerData.apd.allplayerInfo [playerIndex].modelDefinationPrefabName;
	}

	public void nextPlayer () {
		
		// Wraps by the count of AllPlayerData.allPlayerInfos: with 5 entries, index 4 becomes 0.
		playerIndex++;
		
		if (playerIndex >= AllPlayerData.allPlayerInfos.Count) {
			playerIndex = 0;
		}
		
		p1.createPlayer (AllModelDefinations.amd.getModelDefination (AllPlayerData.apd.allplayerInfo [playerIndex].modelDefinationPrefabName));
		p1.playerRenderer.createHighPolyRole ("Bowler2");
		playerName.text = AllPlayerData.apd.allplayerInfo [playerIndex].modelDefinationPrefabName;
	}
	
	public void prevPlayer () {
		
		playerIndex--;
		
		// From 0, with 5 entries, the index goes to 4.
		if (playerIndex < 0) {
			playerIndex = AllPlayerData.allPlayerInfos.Count - 1;
		}
		
		p1.createPlayer (AllModelDefinations.amd.getModelDefination (AllPlayerData.apd.allplayerInfo [playerIndex].modelDefinationPrefabName));
		p1.playerRenderer.createHighPolyRole ("Bowler2");
		playerName.text = AllPlayerData.apd.allplayerInfo [playerIndex].modelDefinationPrefabName;
	}
}
