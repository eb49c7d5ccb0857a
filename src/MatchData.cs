/*
 * Unity asset describing one match: its type, ids, stage, scenario list, quest data, goalie
 * difficulty, score bonus, visuals, obstacle type, free powerups and reward package names.
 * GetMaxScore returns the QuestManager's high score whatever arguments it is given.
 */
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

public class MatchData : ScriptableObject
{
	// what a match rewards
	public enum RewardType
	{
		Ticket,
		VaultUnlock,
		Customization,
		PowerUp
	}
	
	// kind of matches
	public enum Type
	{		
		Career,
		Blitz,
		Challenge,
		Multiplayer,
		FREEKICK,
		EVENT,
		SKILLZ
	}
	
	[System.Serializable]
	public struct FreePowerup
	{
		public PowerupType powerupType;
		public int count;
	}
	
	
	public MatchData.Type type;
	

	public int id;
	public int stageId;
	
    public string _StageName = string.Empty;

	public CGQuestData _QuestData;
	
	public List<ScenarioData> scenarios = new List<ScenarioData>();
	public Stage stage = Stage.Junior;
	
	/// <summary>
	/// Shown in the inspector as a slider from 0 to 10.
	/// </summary>
	[Range (0,10)]public int goalieDifficulty = 1;

	/// <summary>
	/// Blitz scoring in MatchScoreRecord.Score spreads this bonus, times 1.5, over the match's
	/// scenarios.
	/// </summary>
	public int scoreBonus = 10;
	
	public string defenderUniformBundleName;
	
	public string stageModel;
	
	public FreePowerup[] powerupList;
	
	/// <summary>
	/// Hidden from the inspector; starts with three empty slots.
	/// </summary>
	[HideInInspector]
	public string[] rewardPackageNames = new string[3];
	
	public CollectibleType _ObstacleType;
	
	// function to get maximum score for given match
	public int GetMaxScore(Stage stage, int matchID, bool createEvent = true)
	{
		return QuestManager.Instance.GetHighScore();
	}
}
