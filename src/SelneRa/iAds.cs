namespace SelneRa
{
	public enum AdType { Banner, Interstitial, Video, RewardVideo, Offerwall }

	/// <summary>Told when an ad of that type was shown (true) or could not be (false).</summary>
	public delegate void AdStateHandler(AdType inType, bool inShown);

	/// <summary>Told the reward an ad gave.</summary>
	public delegate void RewardHanlder(string inCurrencyName, int inAmount);

	/// <summary>An ads provider.</summary>
	public interface iAds
	{
		void Init(string inAppId, string inKey);
		bool IsAdLoaded(AdType inType);
		bool IsAdAvailable(AdType inType);
		void FetchAds();
		void ShowBannerAd(object inObject, AdStateHandler inBannerStateHandler);
		void ShowVideoAd(AdStateHandler inVideoAdStateHandler);
		void ShowInterstitialAd(object inObject, AdStateHandler inInsterstatialStateHandler);
		void ShowPlacementAd(string placementId, AdStateHandler inBannerStateHandler);
		void ShowRewardVideo(string inCurrencyName, AdStateHandler inRewardAdStateHandler, RewardHanlder inRewardHandler, bool inShowNativeRewardMsg);
		void ShowOfferwall(string inCurrencyName, AdStateHandler inOfferwallStateHandler, RewardHanlder inRewardHandler);
		void HideBannerAd();
		void DestroyBanner();
		void DestroyInterstitial();
	}
}
