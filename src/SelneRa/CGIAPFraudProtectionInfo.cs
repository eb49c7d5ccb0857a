/*
 * Groups per-store purchase data for fraud checks: each class pairs that store's receipt fields
 * with a USD price, a local price and the buyer's UserData.
 */
namespace SelneRa
{
	public class CGIAPFraudProtectionInfoIOS
	{
		public string OriginalReceipt;
		public string TransactionIdentifier;
		/// <summary>
		/// USDPrice is a double while LocalePrice is a decimal, so comparing or combining them
		/// needs an explicit conversion.
		/// </summary>
		public double USDPrice;
		public decimal LocalePrice;
		public UserData UserData;
	}

	public class CGIAPFraudProtectionInfoAndroid
	{
		public string OriginalJSON;
		public string Signature;

		public string OrderId;
		public double USDPrice;
		public decimal LocalePrice;
		public UserData UserData;
	}

	public class CGIAPFraudProtectionInfoAmazon
	{
		public string receipt;
		public string awsuuid;
		public string iap_id;
		public double USDPrice;
		public decimal LocalePrice;
		public UserData UserData;
	}
}
