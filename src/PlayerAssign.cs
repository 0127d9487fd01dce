/*
 * Refreshes each selection button with its index. It raises selectNextBatsmanFromNow once any
 * listed player is out; only Awake clears it.
 */
using UnityEngine;

public class PlayerAssign : MonoBehaviour {
	
	public PlayerSelectionBtn[] pal;
	
	public static PlayerAssign instance;
	
	public bool selectNextBatsmanFromNow;
	
	void Awake(){
		instance = this;
		selectNextBatsmanFromNow = false;
	}

	public void assignPlayerInfo(){

		for(int i = 0; i<pal.Length; i++){
			pal[i].refreshData(i);

			if( pal[i].p.isOut ){
				selectNextBatsmanFromNow = true;
			}

		}
	}

}
