/*
 * Supplies the Android implementations of the banner, interstitial and rewarded-video ad client
 * interfaces. Each call builds a new client, so no instance is shared between callers.
 */
using UnityEngine;

namespace GoogleMobileAds
{
    internal class GoogleMobileAdsClientFactory
    {
        internal static GoogleMobileAds.Common.IBannerClient BuildBannerClient()
        {
            return new GoogleMobileAds.Android.BannerClient();
        }

        internal static GoogleMobileAds.Common.IInterstitialClient BuildInterstitialClient()
        {
            return new GoogleMobileAds.Android.InterstitialClient();
        }

        internal static GoogleMobileAds.Common.IRewardBasedVideoAdClient BuildRewardBasedVideoAdClient()
        {
            return new GoogleMobileAds.Android.RewardBasedVideoAdClient();
        }
    }
}
