/*
 * Static helpers that pass a message, and optionally a context object, straight to Unity's
 * Debug.LogError or Debug.LogWarning.
 */
using UnityEngine;
using System;

public partial class MyDebug
{
		public MyDebug ()
		{
		}

		public static void logError (object message, UnityEngine.Object context)
		{
				Debug.LogError (message, context);
		}

		public static void logWarning (object message)
		{
				Debug.LogWarning (message);
		}
		
		public static void logWarning (object message, UnityEngine.Object context)
		{
				Debug.LogWarning (message, context);
		}
}
