// Stand-in for the Supersonic ads SDK: each call logs what it was asked.
using UnityEngine;

public class Supersonic
{
	public static readonly Supersonic Agent = new Supersonic();

	public void start()
	{
		Debug.Log("Supersonic stand-in: start");
	}

	public void reportAppStarted()
	{
		Debug.Log("Supersonic stand-in: reportAppStarted");
	}
}
