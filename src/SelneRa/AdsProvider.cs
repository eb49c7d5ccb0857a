/*
 * Lists the ad providers, with None as the default value.
 */
namespace SelneRa
{
	public enum AdsProvider { None, Domob }
}
