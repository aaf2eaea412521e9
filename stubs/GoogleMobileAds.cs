// Stand-ins for the Google Mobile Ads Unity plug-in's client types: the three client interfaces and the
// Android clients that implement them, with no members, since nothing calls any.
namespace GoogleMobileAds.Common
{
	public interface IBannerClient { }
	public interface IInterstitialClient { }
	public interface IRewardBasedVideoAdClient { }
}

namespace GoogleMobileAds.Android
{
	public class BannerClient : GoogleMobileAds.Common.IBannerClient { }
	public class InterstitialClient : GoogleMobileAds.Common.IInterstitialClient { }
	public class RewardBasedVideoAdClient : GoogleMobileAds.Common.IRewardBasedVideoAdClient { }
}
