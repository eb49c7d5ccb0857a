namespace SelneRa
{
	/// <summary>What a rewarded video gives (CGRewardAdsInfo's VideoRewards; the game reads none of it).</summary>
	public class CGVideoRewards
	{
	}
}
