// Stand-in for Unity IAP (UnityEngine.Purchasing.ProductMetadata): not the store.
namespace UnityEngine.Purchasing
{
	public class ProductMetadata
	{
		public ProductMetadata(string inLocalizedPriceString)
		{
			localizedPriceString = inLocalizedPriceString;
		}

		public string localizedPriceString { get; private set; }
	}
}
