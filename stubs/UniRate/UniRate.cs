// Stand-in for the UniRate rating prompt (UniRate, UniRatePlugin): no prompt is shown, so
// didShowPrompt stays false; each call logs what it was asked.
using UnityEngine;

public class UniRate
{
	public static readonly UniRate Instance = new UniRate();

	public void PromptIfNetworkAvailable(string eventName, int count)
	{
		Debug.Log("UniRate stand-in: PromptIfNetworkAvailable " + eventName + " " + count + " (no prompt)");
	}
}

public static class UniRatePlugin
{
	public static bool didShowPrompt;
}
