/*
 * Holds ad-network settings read by XmlSerializer, with element names set by the XmlElement
 * attributes, plus an iAds implementation for one network. The settings classes nest: a provider
 * entry lists an app id and key for each platform, while placements, video rewards and offerwall
 * options sit in their own classes. CGDomobManager keeps no state; each method returns without
 * acting, and both availability checks report false.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SelneRa
{
    public class CGAdsProviderInfo
    {
        [XmlElement("AdsProvider")]
        public AdsProvider _AdsProvider;

        /// <summary>
        /// Because XmlElement is on an array, each AdsProviderData element sits directly under the
        /// parent, with no wrapping list element.
        /// </summary>
        [XmlElement("AdsProviderData")]
        public CGAdsProviderData[] _Data;
    }

    public class CGAdsProviderData
    {
        /// <summary>
        /// Platform tags the entry, so one provider can carry a separate app id and key for each
        /// platform.
        /// </summary>
        [XmlElement("Platform")]
        public PlatformUtilities.Platform _Platform;

        [XmlElement("AppId")]
        public string _AppId;

        [XmlElement("Key")]
        public string _Key;
    }

    public class CGAdsPlacementInfo
    {
        [XmlElement("PlacementType")]
        public AdsPlacementType _Type;

        [XmlElement("PlacementId")]
        public string _Id;

        [XmlElement("Frequency")]
        public int _Frequency;

        [XmlElement("IsEnabled")]
        public bool _IsEnabled;
    }

    public class CGRewardAdsInfo
    {
        [XmlElement("VideoRewards")]
        public CGVideoRewards[] _Rewards;
    }
    
    public class CGOfferwallSettings
    {
        [XmlElement("AdsProvider")]
        public AdsProvider _AdsProvider;

        [XmlElement("OfferwallEnabled")]
        public bool _OfferwallEnabled;

        [XmlElement("PlacementName")]
        public string _PlacementName;
    }

    public class CGDomobManager: iAds
    {
        public CGDomobManager()
        {
        }

        /// <summary>
        /// The arguments match the _AppId and _Key fields of CGAdsProviderData, but neither value
        /// is kept.
        /// </summary>
        public void Init(string inAppId, string inKey)
        {

        }

		public bool IsAdLoaded(AdType inType)
		{
			return false;
		}

		public void ShowBannerAd (object inObject, AdStateHandler inBannerStateHandler)
		{
        }

		public void ShowVideoAd (AdStateHandler inVideoAdStateHandler)
		{
		
        }

		public void ShowInterstitialAd (object inObject, AdStateHandler inInsterstatialStateHandler)
		{
          
        }

       
        public void ShowPlacementAd(string placementId, AdStateHandler inBannerStateHandler)
        {

        }

		public void ShowRewardVideo (string inCurrencyName, AdStateHandler inRewardAdStateHandler, RewardHanlder inRewardHandler, bool inShowNativeRewardMsg)
		{
        }
        public void ShowOfferwall(string inCurrencyName, AdStateHandler inOfferwallStateHandler, RewardHanlder inRewardHandler)
        {

        }

		public void HideBannerAd ()
		{

		}

        public void DestroyBanner()
        {

        }

		public void DestroyInterstitial()
        {

        }

		public void FetchAds()
		{

		}

		/// <summary>
		/// Returning false means callers see no ad of any type as ready.
		/// </summary>
		public bool IsAdAvailable(AdType inType)
		{
			return false;
		}
    }
}
