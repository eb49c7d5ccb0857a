/*
 * Tracks a match in progress: its MatchScoreRecord, the items received, the current scenario
 * index, the Blitz time left and a one-use mulligan flag. MissedKickResult and GoalKickResult
 * append a scenario record, copy it into the active quest round when there is one, clear the
 * pending powerups and raise OnChange. DoMulligan reverses a kick the same way. ScenariosPerMatch
 * and GetScenarios choose their source from StageManager.CurrentMatchType: quest rounds for Career
 * and EVENT, custom match data for Multiplayer, SKILLZ and FREEKICK, and Blitz match data for
 * every other type.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MatchStateData 
{
	
	public MatchScoreRecord matchScoreRecord;
	public List<ItemListData> itemsReceived;
	
	
	/// <summary>
	/// Starts at -1, so DeductBlitzTime reports time up at once unless ResetBlitzTime has run
	/// first.
	/// </summary>
	private float timeRemaining = -1.0f;
	
	/// <summary>
	/// Allows one mulligan. DoMulligan and UndoMulligan clear it, and only ResetMulligan sets it
	/// again.
	/// </summary>
	private bool canMulligan = true;
	
	public MatchStateData(int matchID, MatchData.Type type) {
		// The record's id and stage are copied from StageManager's current match and stage. Both
		// lists start empty so that counting and Mulligan can run at once.
		matchScoreRecord = new MatchScoreRecord();
		
		matchScoreRecord.matchType = type;
		matchScoreRecord.matchID = StageManager.currentMatch;
		matchScoreRecord.stage = StageManager.currentStage;
		matchScoreRecord.scenarioScores = new List<ScenarioScoreRecord>();
		matchScoreRecord.mulligans = new List<ScenarioScoreRecord>();
		
		this.itemsReceived = new List<ItemListData>();
		
		currentScenario = 0;
		
		//if this is the first round of the match then clear round record
		if(StageManager.pCurrentRound == 0) QuestManager.Instance.ResetRoundScenarios();
	}
	
	/// <summary>
	/// Clamped at -1, so setting -3 stores -1. Writing _currentScenario directly skips the clamp.
	/// </summary>
	public int currentScenario {
		get { return _currentScenario; }
		set { 
			_currentScenario = Mathf.Max(-1, value); 
		}
	}
	
	public event System.Action<MatchChangeType> OnChange;
	
	public int ScenariosPerMatch {
		get {
			if(StageManager.CurrentMatchType == MatchData.Type.Career || StageManager.CurrentMatchType == MatchData.Type.EVENT)
			{
				MatchData matchData = StageManager.GetMatch(matchScoreRecord.matchID);
				if(matchData != null && matchData._QuestData != null && matchData._QuestData._RoundData != null)
				{
					List<RoundData> rounds = matchData._QuestData._RoundData;
	
					// A round index past the end gives 0. SHOOT rounds count their shots, and
					// other round types count their scenarios.
					if(rounds.Count > StageManager.pCurrentRound)
					{					
						if(rounds[StageManager.pCurrentRound]._Type == Quest_Type.SHOOT)
						{
							return rounds[StageManager.pCurrentRound]._NumberOfShots;
						}
						else
						{
							return rounds[StageManager.pCurrentRound]._Scenarios.Count;
						}
					}
				}
				
				return 0;
			}
			else if (StageManager.CurrentMatchType == MatchData.Type.Multiplayer || StageManager.CurrentMatchType == MatchData.Type.SKILLZ || StageManager.CurrentMatchType == MatchData.Type.FREEKICK)
			{
				
				return StageManager.GetCustomMatchData().scenarios.Count;
			}
			// Blitz data is used for Blitz, Challenge and any other type not named above.
			return StageManager.GetBlitzMatchData().scenarios.Count;
		}
	}
	
	public List<ScenarioData> GetScenarios()
	{		
		if(StageManager.CurrentMatchType == MatchData.Type.Career || StageManager.CurrentMatchType == MatchData.Type.EVENT)
		{
			// Uses StageManager.GetMatch() with no id, while ScenariosPerMatch passes the record's
			// matchID. Returns null when quest data is missing or the round index is past the end.
			MatchData matchData = StageManager.GetMatch();
			if(matchData != null && matchData._QuestData != null && matchData._QuestData._RoundData != null)
			{
				List<RoundData> rounds = matchData._QuestData._RoundData;
				
				if(rounds.Count > StageManager.pCurrentRound)
				{
					return rounds[StageManager.pCurrentRound].pScenariosData;
				}
			}
			
			return null;
		}
		else if (StageManager.CurrentMatchType == MatchData.Type.Multiplayer || StageManager.CurrentMatchType == MatchData.Type.FREEKICK || StageManager.CurrentMatchType == MatchData.Type.SKILLZ)
		{
			return StageManager.GetCustomMatchData().scenarios;
		}
		else
			return StageManager.GetBlitzMatchData().scenarios;
	}
	
	public int goals {
		get {
			return matchScoreRecord.Goals;
		}
	}

	
	[JsonFx.Json.JsonIgnore]
	public int goalStreak {
		get {
			int streak = 0;
			// Counts goals backward from the newest record until the first miss. For example, G,
			// M, G, G gives 2.
			for(int i = matchScoreRecord.scenarioScores.Count - 1; i >= 0 && matchScoreRecord.scenarioScores[i].Goal; i--) {
				streak++;
			}
			return streak;
		}
	}

	
	public int misses {
		get {
			return matchScoreRecord.Misses;
		}
	}

	
	[JsonFx.Json.JsonIgnore]
	public int missStreak {
		get {
			// Reads StageManager.matchStateData rather than this instance. Counts trailing records
			// since the last goal, so G, M, M gives 2, and no goals at all gives the full count.
			int scenarioCount = StageManager.matchStateData.matchScoreRecord.scenarioScores.Count;
			for(int i = scenarioCount - 1; i >= 0; i--) {
				ScenarioScoreRecord score = StageManager.matchStateData.matchScoreRecord.scenarioScores[i];
				if (score.Goal) {
					return scenarioCount - 1 - i;
				}
			}
			
			return scenarioCount;
		}
	}
	
	public float TimeRemaining {
		get {
			return this.timeRemaining;
		}
	}
		
	public float MaxBlitzTime {
		get {
			// Read from the "TournamentTime" config value, with 120 seconds as the default.
			return SelneRa.GameDataConfig.GetFloat("TournamentTime", 120.0f);
		}
	}
	
	public int _currentScenario;
	
	public void MissedKickResult(GestureResult? gestureResult) {
		// A miss is stored with multiplier 0 (which the record raises to 1), a zero ball position
		// and a copy of the powerups used this scenario.
		ScenarioScoreRecord scenarioRecord = new ScenarioScoreRecord(false, 0.0f, Vector2.zero, this.currentScenario, StageManager.currentMatch, StageManager.currentStage, this.matchScoreRecord.powerupsUsed.ToArray(), gestureResult);
		matchScoreRecord.scenarioScores.Add(scenarioRecord);
		
		if(QuestManager.Instance.GetRoundData() != null)
		{
			QuestManager.Instance.GetRoundData().AddRoundScenario(scenarioRecord);						
			QuestManager.Instance.GetRoundData().AddScenario(StageManager.Instance.GetScenarioData(), false);
		}
		
		// Clearing after the record copies the powerups keeps them from carrying over into the
		// next scenario.
		matchScoreRecord.powerupsUsed.Clear();
		this.TriggerOnChange(MatchChangeType.Miss);
	}
	
	public void GoalKickResult(float multiplier, Vector2 relBallPos, GestureResult? gestureResult,int inScoreRangeIdx=0, int inScoreBonus=0) {

		// The score range index and bonus decide the record's score. That score is then reported
		// to the quest and added to the persistent total.
		ScenarioScoreRecord scenarioRecord = new ScenarioScoreRecord(true, multiplier, relBallPos, this.currentScenario, StageManager.currentMatch, StageManager.currentStage, this.matchScoreRecord.powerupsUsed.ToArray(), gestureResult,true,inScoreRangeIdx,inScoreBonus);
		matchScoreRecord.scenarioScores.Add(scenarioRecord);
		
		if(QuestManager.Instance.GetRoundData() != null)
		{
			QuestManager.Instance.GetRoundData().AddRoundScenario(scenarioRecord);						
			QuestManager.Instance.GetRoundData().AddScenario(StageManager.Instance.GetScenarioData(), true);
		}
		
		QuestManager.Instance.QuestEventOneHitScore(scenarioRecord.score);
		
		matchScoreRecord.powerupsUsed.Clear();
		Data.Persistent.score += scenarioRecord.score;
		this.TriggerOnChange(MatchChangeType.Goal);
	}
	
	public void ResetMulligan() {
		this.canMulligan = true;
	}
	
	public void UndoMulligan() {
		this.canMulligan = false;
	}
	
	public bool DeductBlitzTime(float t) {
		// Returns true once the time reaches zero or below. For example, 0.5 left minus 1.0 leaves
		// -0.5 and returns true.
		this.timeRemaining -= t;
		if (this.timeRemaining <= 0.0f) {
			t = 0.0f;
			return true;
		}
		return false;
	}
	
	public void ResetBlitzTime() {
		this.timeRemaining = this.MaxBlitzTime;
	}
	
	public bool CanMulligan(bool kicked) {
		// Needs the flag, plus either a kick in this scenario or an earlier scenario to step back
		// to (an index above 0).
		return (this.currentScenario > 0 || kicked) && this.canMulligan;
	}
	
	public void DoMulligan(bool kicked, bool goalMissHappened) {
		// A kick with a result moves that record into mulligans. A kick without a result stores an
		// empty miss as the mulligan. With no kick, the index steps back and the previous
		// scenario's record is mulliganed.
		if (kicked) {
			if(goalMissHappened)
			{
				this.matchScoreRecord.Mulligan(this.currentScenario);
			}
			else
			{
				ScenarioScoreRecord scenarioRecord = new ScenarioScoreRecord(false, 0.0f, Vector2.zero, this.currentScenario, StageManager.currentMatch, StageManager.currentStage, this.matchScoreRecord.powerupsUsed.ToArray(), null);
				this.matchScoreRecord.RecordMulligan(scenarioRecord);
					
				RoundData rd = QuestManager.Instance.GetRoundData();
				if(rd != null)
					rd.RecordRoundsMulligan(scenarioRecord);
			}
		} 
		else {
			this.currentScenario--;
			this.matchScoreRecord.Mulligan(this.currentScenario);
		}
		
		this.matchScoreRecord.powerupsUsed.Clear();
		this.canMulligan = false;
		this.TriggerOnChange(MatchChangeType.Mulligan);
	}
	
	/// <summary>
	/// Matches on TICKETS items with the ticket's enum name and adds one to the quantity. Otherwise
	/// it adds a new entry with quantity 1 that is marked new.
	/// </summary>
	public void OnTicketReceived(TicketType ticketType) {
		foreach(ItemListData itemList in this.itemsReceived) {
			if (itemList.itemType == ItemListType.TICKETS && 
				itemList.idString == System.Enum.GetName(typeof(TicketType), ticketType)) {
				itemList.quantity++;
				return;
			}
		}
		
		ItemListData newItem = new ItemListData();
		newItem.idString = System.Enum.GetName(typeof(TicketType), ticketType);
		newItem.itemType = ItemListType.TICKETS;
		newItem.quantity = 1;
		newItem.isNew = true;
		this.itemsReceived.Add(newItem);
		
	}
	
	private void TriggerOnChange(MatchChangeType type) {
		// OnChange is null when nothing is subscribed.
		if (OnChange != null) {
			OnChange(type);
		}
	}
}
