/*
 * Plain data models for power-ups: the level index that unlocks each type, an icon sprite per
 * type, and per-type pricing lists read through XmlSerializer under a BoosterPricingData root.
 * Each usage entry also keeps a per-session use counter that is never serialized.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

[Serializable]
public class PowerUpUnLockData
{	
	public int _UnlocksAtLevelIdx;
	public PowerupType _Type = PowerupType.Undefined;		
}

[Serializable]
public class PowerUpCostDetail
{
	[System.Xml.Serialization.XmlElement("CurrencyType")]
	public CurrencyType _CurrencyType;
	[System.Xml.Serialization.XmlElement("Cost")]
	public int _Cost = 0;
}

[Serializable]
public class PowerUpIconDetail
{
	public PowerupType _Type;
	public string _SpriteName;
}

[System.Xml.Serialization.XmlRootAttribute("BoosterPricingData")]
public class BoosterPricingData
{
	/// <summary>
	/// With XmlElement on a list, each entry appears as a repeated BoosterData element directly
	/// under the root, with no wrapping element.
	/// </summary>
	[XmlElement("BoosterData")]
	public List<PowerUpUsageDetail> _BoosterData;
}

[Serializable]
public class PowerUpUsageDetail
{	
	// need to serialize
	[System.Xml.Serialization.XmlElement("PowerupType")]
	public PowerupType _Type = PowerupType.Undefined;

	[System.Xml.Serialization.XmlElement("PowerUpCostDetail")]
	public List<PowerUpCostDetail> _CostDetail;

	// local while playing
	int mUsed = 0;

	/// <summary>
	/// The counter is private, so XmlSerializer skips it; only these three methods read or change
	/// it.
	/// </summary>
	public void PowerUpUsed ()
	{
		mUsed++;
	}
	
	public int GetUsedCount ()
	{
		return mUsed;
	}

	public void ResetUses ()
	{
		mUsed = 0;
	}
}
