/*
 * Defines a Unity component whose Start and Update callbacks perform no work.
 */
using UnityEngine;

public class SplashUI : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
