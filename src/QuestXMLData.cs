/*
 * Classes that XmlSerializer maps quest configuration onto: a QuestData root holds one CGQuest per
 * match, each with ball rewards, a ball range and per-round QuestRoundData. Rounds carry goals,
 * timers, energy and out-of-kick settings plus collect targets. QuestCollectData also tracks
 * collection progress at runtime.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("QuestData")]
public class QuestData
{
	[XmlElement("Quest")]
	public List<CGQuest> _CGQuest;
}

public class RoundBasedEnergy
{
    [XmlElement("RoundEnergyCost")]
    public int _LivesDeduction;

    [XmlElement("ReduceOnLevelComplete")]
    public bool _ReduceLivesOnLevelComplete;
}

public class ArrayOfBallRewards
{
    [XmlElement("CollectibleRewards")]
    public List<CollectibleRewards> _CollectibleRewards;
}

[System.Serializable]
public class CollectibleRewards
{
    [XmlElement("BallRewardType")]
    public ItemListType _RewardType;

    [XmlElement("BallReward")]
    public string _Reward;
}

public class CGQuest
{
	[XmlElement("MatchID")]
	public int _MatchID;

    [XmlElement("ArrayOfBallRewards")]
    public List<ArrayOfBallRewards> _BallRewards;

    /// <summary>
    /// XmlArray instead expects one BallRange element that wraps the int items.
    /// </summary>
    [XmlArray("BallRange")]
    public List<int> _BallRange;

    [XmlElement("QuestRoundData")]
	public List<QuestRoundData> _QuestRoundData;
}

public class QuestRoundData
{
	[XmlElement("QuestType")]
	public Quest_Type _Type;

	[XmlElement("NumberOfShots")]
	public int _NumberOfShots;

	[XmlElement("Timer")]
	public float _Timer;

	[XmlElement("Goals")]
	public int _Goals;

	[XmlElement("Score")]
	public int _Score;

	[XmlElement("CollectStarsCount")]
	public int _CollectStarsCount;

    [XmlElement("EnergyData")]
    public RoundBasedEnergy _EnergyData;

    [XmlElement("QuestCollectData")]
	public List<QuestCollectData> _CollectData;

    /// <summary>
    /// These initializers stay in effect when the XML omits the element, because the serializer
    /// assigns only the elements it finds.
    /// </summary>
    [XmlElement("OutOfKickShots")]
    public int _OutOfKickShots = 5;

    [XmlElement("OutOfKickTime")]
    public int _OutOfKickTime = 15;

    [XmlElement("OutOfKickCost")]
    public int _OutOfKickCost = 10;
}

[System.Serializable]
public class QuestCollectData
{
    [XmlElement("CollectibleType")]
    public CollectibleType _Type;

    [XmlElement("CollectCount")]
    public int _CollectCount;

    /// <summary>
    /// Private, so XmlSerializer ignores it; it holds progress toward _CollectCount and Reset
    /// zeroes it.
    /// </summary>
    private int mCollectCount = 0;

    public QuestCollectData()
	{
		Reset();
	}

	public void OnCollect(int inValue = 1)
	{
		mCollectCount += inValue;
	}

	public int GetCollectCount()
	{
		return mCollectCount;
	}

	public void Reset()
	{
		mCollectCount = 0;
	}
}
