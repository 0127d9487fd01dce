using UnityEngine;

/// <summary>
/// Store purchases. No billing service is present, so a purchase is only logged and never made.
/// </summary>
public class StoreManager : MonoBehaviour {

	public static StoreManager sm;

	void Awake () {
		sm = this;
	}

	public void buyNoAds () {
		MyDebug.log ("StoreManager.buyNoAds: requested, not purchased");
	}
}
