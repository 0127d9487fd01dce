/*
 * Keeps the coin total in PlayerPrefs under totalCoins, mirrored in coins_, and grants a daily
 * bonus. Start loads the total (300 if none is saved) and adds 50 at most once per calendar day.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CoinManagement : MonoBehaviour {


	public static	CoinManagement	instance;	
	public 			int				coins_;
	public			bool			coinsUpdated;

	void Awake()	{
		instance = this;
	}

	void  Start ()
	{
		getCoins();

		// The last award is saved as DateTime ticks. With nothing saved, 0 parses to the earliest
		// date, so the first launch always gets the bonus, e.g. 300 becomes 350.
		DateTime oldDate = new DateTime (long.Parse (PlayerPrefs.GetString ("coinsLastAwardedDate", "0")));		
		DateTime newDate = System.DateTime.Now;
		if (newDate.Date > oldDate.Date)
		{
			PlayerPrefs.SetString ("coinsLastAwardedDate", System.DateTime.Now.Ticks.ToString()); 
			coins_ = coins_+ 50;
			setCoins(coins_);
		}

	}


	public	void	getCoins()
	{
		coins_                  = PlayerPrefs.GetInt ("totalCoins",300);
	}

	public	void	setCoins(int currentCoins)
	{
		// Writes only to PlayerPrefs and leaves coins_ alone, so callers set coins_ first, as
		// Start does.
		PlayerPrefs.SetInt("totalCoins",currentCoins);	
	}


	public void addCoins (int coinPackValue)
	{
		// Re-reads the stored total with a default of 0, then adds the pack, e.g. 350 plus 100
		// saves 450.
		coins_ = PlayerPrefs.GetInt ("totalCoins");
		coins_ = coins_+coinPackValue;
		PlayerPrefs.SetInt("totalCoins",coins_);
		// A failing refresh is logged and swallowed, and the new total stays saved.
		try {
			InventoryManagement.instance.refreshCoinStatus();
		} catch (Exception) {
			Debug.Log ("Unable to >> InventoryManagement.instance.refreshCoinStatus();");
		}
	}
}
