using System.Xml.Serialization;

namespace SelneRa
{
	/// <summary>What a rewarded video gives.</summary>
	public class CGVideoRewards
	{
		[XmlElement("Currency")]
		public string _Currency;

		[XmlElement("Amount")]
		public int _Amount;
	}
}
