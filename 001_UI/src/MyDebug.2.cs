using UnityEngine;
using System;

/// <summary>
/// Static pass-throughs to Unity's Debug log, warning and error calls. The optional context object
/// lets the console highlight the source.
/// </summary>
public class MyDebug
{
		public MyDebug ()
		{
		}

		public static void log (object message)
		{
				Debug.Log (message);
		}

		public static void log (object message, UnityEngine.Object context)
		{
				Debug.Log (message, context);
		}

		public static void logError (object message)
		{
				Debug.LogError (message);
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
