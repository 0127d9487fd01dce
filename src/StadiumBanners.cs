using UnityEngine;

/// <summary>
/// Switches the stadium banner between its materials. Callers use 0 to 4: 2 on a four, 3 on a six,
/// 4 on a wicket, 1 at the start of an innings and after a missed ball, 0 on a stumping.
/// </summary>
public class StadiumBanners : MonoBehaviour {

	public static StadiumBanners instance;

	public Renderer bannerRenderer;
	public Material[] bannerMaterials;

	void Awake () {
		instance = this;
	}

	public void assignMat (int index) {
		bannerRenderer.material = bannerMaterials [index];
	}
}
