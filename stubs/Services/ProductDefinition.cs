// Stand-in for Unity IAP (UnityEngine.Purchasing.ProductDefinition): not the store.
namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public ProductDefinition(string inId)
		{
			id = inId;
		}

		public string id { get; private set; }
	}
}
