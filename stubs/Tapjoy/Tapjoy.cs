// Stand-in for the Tapjoy SDK (TapjoyUnity): each call logs what it was asked.
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static void SetGcmSender(string senderId)
		{
			Debug.Log("Tapjoy stand-in: SetGcmSender " + senderId);
		}
	}
}
