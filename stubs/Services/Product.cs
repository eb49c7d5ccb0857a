// Stand-in for Unity IAP (UnityEngine.Purchasing.Product): not the store; a product AppStore holds.
namespace UnityEngine.Purchasing
{
	public class Product
	{
		public Product(string id, string localizedPrice)
		{
			definition = new ProductDefinition(id);
			metadata = new ProductMetadata(localizedPrice);
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
	}
}
