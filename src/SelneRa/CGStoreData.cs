using System.Xml;
using System.Xml.Serialization;

namespace SelneRa
{
	/// <summary>
	/// Entity wrapper for PurchaseItems.xml config file
	/// </summary>
	[XmlRoot("PurchaseItems")]
    public class CGStoreData
    {
		[XmlElement("Version")]
		public int _Version;

		/// <summary>
		/// Repeated VirtualCurrency elements collect into this array.
		/// </summary>
		[XmlElement("VirtualCurrency")]
		public string[] _VirtualCurrencyTypes;

		/// <summary>
		/// Each repeated MarketItem element becomes one array entry, with no wrapping element.
		/// </summary>
		[XmlElement("MarketItem")]
		public CGMarkeItem[] _MarketItems;
    }
}
