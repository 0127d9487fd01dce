/*
 * Holds fallback progress for ad requests: one failed flag and one last-order index for each of
 * the banner, full-screen, more and video types, behind plain getters and setters that do no
 * checking. The two enums name the channels and ad types that NCAdsEventHandler passes to
 * Neocortex when it reports a success or a failure for fallback.
 */
using UnityEngine;

namespace NeocortexData
{
	public class NeocortexFallBack
	{	
		/// <summary>
		/// Values are numbered from 0 in declaration order, from AdChannelAdMob = 0 to AdChannelFb
		/// = 16. Inserting a member shifts the number of every member after it.
		/// </summary>
		public enum AdChannelEnum{
			AdChannelAdMob, AdChannelFlurry, AdChannelAppLovin, AdChannelChartboost, AdChannelCustomPopup, AdChannelNordaro, AdChannelMLSelf, AdChannelMopub, AdChannelPlayHaven, AdChannelRevmob, AdChannelTapJoy, AdChannelVServ, AdChannelVungle, AdChannelAppodeal, AdChannelInmobi, AdChannelAdcolony, AdChannelFb,
		};
		
		public enum AdTypeEnum{
			/// <summary>
			/// AdTypeNone is 0 and has no flag or order field below; the other four types each have
			/// one of each.
			/// </summary>
			AdTypeNone, AdTypeBanner, AdTypeFull, AdTypeMore, AdTypeVideo
		};

		/// <summary>
		/// All four failed flags start false and change only through their setters.
		/// </summary>
		private bool isBannerFallBackFailed = false;
		private bool isFullFallBackFailed = false;
		private bool isMoreFallBackFailed = false;
		private bool isVideoFallBackFailed = false;

		/// <summary>
		/// Each order starts at -1, below any zero-based index. The setters accept any int without
		/// checking its range.
		/// </summary>
		private int lastBannerFallBackOrder = -1;
		private int lastFullFallBackOrder = -1;
		private int lastMoreFallBackOrder = -1;
		private int lastVideoFallBackOrder = -1;

		public bool getIsBannerFallBackFailed(){
			return isBannerFallBackFailed;
		}
		public void setIsBannerFallBackFailed(bool val){
			isBannerFallBackFailed = val;
		}

		public int getLastBannerFallBackOrder(){
			return lastBannerFallBackOrder;
		}
		public void setLastBannerFallBackOrder(int val){
			lastBannerFallBackOrder = val;
		}

		public bool getIsFullFallBackFailed(){
			return isFullFallBackFailed;
		}
		public void setIsFullFallBackFailed(bool val){
			isFullFallBackFailed = val;
		}
		
		public int getLastFullFallBackOrder(){
			return lastFullFallBackOrder;
		}
		public void setLastFullFallBackOrder(int val){
			lastFullFallBackOrder = val;
		}

		public bool getIsMoreFallBackFailed(){
			return isMoreFallBackFailed;
		}
		public void setIsMoreFallBackFailed(bool val){
			isMoreFallBackFailed = val;
		}
		
		public int getLastMoreFallBackOrder(){
			return lastMoreFallBackOrder;
		}
		public void setLastMoreFallBackOrder(int val){
			lastMoreFallBackOrder = val;
		}

		public bool getIsVideoFallBackFailed(){
			return isVideoFallBackFailed;
		}
		public void setIsVideoFallBackFailed(bool val){
			isVideoFallBackFailed = val;
		}
		
		public int getLastVideoFallBackOrder(){
			return lastVideoFallBackOrder;
		}
		public void setLastVideoFallBackOrder(int val){
			lastVideoFallBackOrder = val;
		}

	}
}
