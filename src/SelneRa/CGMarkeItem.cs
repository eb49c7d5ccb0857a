using System.Xml.Serialization;

namespace SelneRa
{
	/// <summary>One product of PurchaseItems.xml.</summary>
	public class CGMarkeItem
	{
		[XmlElement("ProductId")]
		public string _ProductId;

		/// <summary>Price in dollars.</summary>
		[XmlElement("Price")]
		public double _Price;
	}
}
