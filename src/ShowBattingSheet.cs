using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the batting sheet: name, status, runs and balls.
/// </summary>
public class ShowBattingSheet : MonoBehaviour {

	public  Text palName;
	public  Text palStatus;
	public  Text palRuns;
	public  Text palBalls;


	public  void Awake(){

		// Child order must be name, status, runs, balls, or the wrong texts get bound.
		palName   = transform.GetChild(0).GetComponent<Text>();
		palStatus = transform.GetChild(1).GetComponent<Text>();
		palRuns   = transform.GetChild(2).GetComponent<Text>();
		palBalls  = transform.GetChild(3).GetComponent<Text>();

	}

}
