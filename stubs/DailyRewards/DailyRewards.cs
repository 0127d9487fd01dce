// Stand-in for the daily rewards plugin (com.niobiumstudios.dailyrewards): no reward is available.
using UnityEngine;

namespace com.niobiumstudios.dailyrewards
{
	public class DailyRewards
	{
		public static readonly DailyRewards instance = new DailyRewards();

		public bool isRewardAvailable()
		{
			Debug.Log("DailyRewards stand-in: isRewardAvailable (no)");
			return false;
		}
	}
}
