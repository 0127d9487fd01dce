using UnityEngine;
using DG.Tweening;

public class OnCompleteTargetCode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Only logs; meant as a tween completion target.
	/// </summary>
	public void CloseToBatsman(){
		MyDebug.log("GoToClose ToBatsman");
	}
}
