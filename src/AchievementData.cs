/*
 * Holds one achievement's type, its title and description as localization keys, and a reward
 * package name. Title and Description translate the keys on every read, CrownReward looks up the
 * package once and keeps its crown total, and Unlocked reads the persistent flag stored at the
 * type's integer index.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AchievementData
{
	[SerializeField] string title;
	public AchievementType type;
	[SerializeField]
	string description;
	public string rewardPackageName;
	
	public AchievementData(AchievementType type, string title, string description)
	{
		this.type = type;
		this.title = title;
		this.description = description;
	}
	
	public string Title
	{
		get
		{
			return Localization.Get(title);
		}
	}

	public string Description
	{
		get
		{
			return Localization.Get(description);
		}
	}
	
	/// <summary>
	/// Null until CrownReward is first read; after that the cached total is returned, so a later
	/// change to rewardPackageName is not picked up.
	/// </summary>
	int? _crowns = null;
	public int CrownReward
	{
		get
		{
			if(_crowns == null)
			{
				RewardPackage package = Singleton<RewardManager>.Instance.LookupReward(rewardPackageName);
				_crowns = package.TotalCrowns;
			}
			return _crowns.Value;
		}
	}
	
	public bool Unlocked
	{
		get
		{
			return Data.Persistent.achievements[(int)type];
		}
	}
	
	/// <summary>
	/// Adds the raw keys, not the translated text.
	/// </summary>
	public void AddLocStrings(List<string> locStrings)
	{
		locStrings.Add(title);
		locStrings.Add(description);
	}
}
