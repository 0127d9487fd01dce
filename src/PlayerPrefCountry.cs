/*
 * Keeps one persistent instance that picks a default country from the device time zone. The first
 * instance registers itself, survives scene loads and runs checkTimeZone once; any later copy
 * destroys itself. The result is stored in LoadGameMenu.conPos as a team's index position, looked
 * up by short name.
 */
using UnityEngine;

public class PlayerPrefCountry : MonoBehaviour {

	public static PlayerPrefCountry instance;
	static string str;
	System.TimeZone localZone = System.TimeZone.CurrentTimeZone;

	// Use this for initialization
	public void Awake () {
		MyDebug.log("Awake _  PlayerPrefCountry");
		
		// A duplicate removes its component and then its whole GameObject immediately, taking any
		// other components on that object with it.
		if( instance != null ){
			
			if( instance != this){
				
				Destroy(this);//removes this script component
				DestroyImmediate(this.gameObject);
				
			}
		}else{
			DontDestroyOnLoad(this);
			instance = this;
			
			checkTimeZone();
		}	
		
	}
	public void Start () {}



	public void checkTimeZone(){
		localZone = System.TimeZone.CurrentTimeZone;  
		str = localZone.ToString();
		
		MyDebug.log("local zone StandardName :::::::::::::::::::  " + localZone.StandardName);
		// Comparison is exact and case-sensitive. Any string that matches none of the names falls
		// through to conPos 1.
		if (str.Equals("Australia Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("AUS").indexPos;
		}else if (str.Equals("Bangladesh Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("BAN").indexPos;
		}else if (str.Equals("England Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("ENG").indexPos;
		}else if (str.Equals("India Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("IND").indexPos;
		}else if (str.Equals("New Zealand Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("NZL").indexPos;
		}else if (str.Equals("Pakistan Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("PAK").indexPos;
		}else if (str.Equals("South Africa Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("SAF").indexPos;
		}else if (str.Equals("Sri Lanka Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("SLK").indexPos;
		}else if (str.Equals("WestIndies Standard Time")){
			LoadGameMenu.conPos = AllTeamData.atd.getTeamFromShortName("WIN").indexPos;
		}else{
			LoadGameMenu.conPos = 1;
		}
	}

}
