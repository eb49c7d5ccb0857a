/*
 * Plain data classes that XmlSerializer maps to and from an EventData XML document: wheel sectors,
 * each with a reward and weight, plus spin costs and level and time settings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SelneRa
{
	[XmlRoot("EventData")]
	public class EventData
	{
		/// <summary>
		/// XmlElement on a list writes each entry as a repeated SectorData element directly under
		/// EventData, with no wrapping element.
		/// </summary>
		[XmlElement("SectorData")]
		public List<SectorData> SectorData;
		[XmlElement("SpinInfo")]
		public List<SpinInfo> SpinInfo;
		public int UnlockLevel;
		public int NonConsumableLockTimer;
		[XmlElement(ElementName = "StartTime")]
		public string _StartTime;
		[XmlElement(ElementName = "EndTime")]
		public string _EndTime;
		[XmlElement("CheckFlagLevels")]
		public List<int> CheckFlagLevels;
		public int CenterOnLevel;
		[XmlElement("BundlesInUse")]
		public string[] BundlesInUse;
		[XmlElement("LBDisplayCount")]
		public int LBDisplayCount;
		[XmlElement("MinLevelToShowAds")]
		public int MinLevelToShowAds;
	}

	public class WheelReward
	{
        public bool Consumable;
        public ItemListType Item;
        public string SubItem;
        [XmlElement("ItemName")]
        public List<string> ItemName;
        public float Quantity;
	}

	public class SectorData
	{
		[XmlElement("WheelReward")]
		public WheelReward reward;
		public float relativeProbability;
	}

	public class SpinInfo
	{
		public CurrencyType CurrencyType;
		public int Cost;
	}
}
