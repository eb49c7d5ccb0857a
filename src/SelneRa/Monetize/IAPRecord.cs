namespace SelneRa.Monetize
{
	/// <summary>One in-app purchase as CGAnalyticsManager records it.</summary>
	public class IAPRecord
	{
		public string ProductId;
		public string Price;
		public string Currency;
		public int Quantity;
	}
}
