/*
 * A MonoBehaviour whose Start and Update hooks are empty.
 */
using UnityEngine;

public class StadiumManager : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}
}
