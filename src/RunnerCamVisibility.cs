using UnityEngine;

public class RunnerCamVisibility : MonoBehaviour 
{
	/// <summary>
	/// This is a reference to the current instance of RunnerCamVisibility.
	/// </summary>
	public static RunnerCamVisibility rcam;

	public bool deactivatedFromPause;


	void Awake () 
	{
		// Each new instance's Awake overwrites the shared reference.
		rcam = this;
	}

	public bool isVisible()
	{
		// Also false when any parent object is inactive.
		return gameObject.activeInHierarchy;
	}
}
