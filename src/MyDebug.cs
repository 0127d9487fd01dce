/*
 * Static helpers that forward messages to Unity's console.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class MyDebug {

	private static Text debuggerText;
	#region PublicFunctions



	public static void log(object message){
		Debug.Log (message.ToString ());
	}


	/// <summary>
	/// Writes the message twice: once plain, then again prefixed with the sender's name in green
	/// rich text.
	/// </summary>
	public static void log(object message, Object sender){
		log (message);

		Debug.Log ("<color=green>(" + sender.name + "):</color>" + message);
	}
		
	public static void logError(object message){
		Debug.LogError(message);
	}
	#endregion



}
