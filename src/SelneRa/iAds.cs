namespace SelneRa
{
	public enum AdType { Banner, Interstitial, Video, RewardVideo, Offerwall }

	/// <summary>Told when an ad of that type was shown (true) or could not be (false).</summary>
	public delegate void AdStateHandler(AdType inType, bool inShown);

	/// <summary>Told the reward an ad gave.</summary>
	public delegate void RewardHanlder(string inCurrencyName, int inAmount);

	/// <summary>An ads provider (CGDomobManager is one; nothing calls a provider through this type).</summary>
	public interface iAds
	{
	}
}
