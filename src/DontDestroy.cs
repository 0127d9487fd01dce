/*
 * Keeps its GameObject alive across scene loads, starting from Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour 
{
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		DontDestroyOnLoad(this);
	}
}
