/*
 * Lists the three ad formats a placement can take.
 */
namespace SelneRa
{
	public enum AdsPlacementType { Banner, Interstitial, Video }
}
