/*
 * Records one match's result as two lists of per-scenario records, one for kicks that count and
 * one for mulliganed kicks, plus the match type, id and stage. The string constructor rebuilds a
 * record from JSON, and ToJson writes it back; fields marked JsonIgnore stay out of that JSON.
 * Goals, Misses and MatchComplete count the kept records against the quest's shot total. Score is
 * recomputed on every read from StageManager's current match type. Mulligan moves one scenario's
 * record into mulligans and updates the active quest round.
 */
using System.Collections.Generic;
using UnityEngine;



[System.Serializable]
public class MatchScoreRecord
{
	/// <summary>
	/// Starting value for the Blitz score sum in Score.
	/// </summary>
	[JsonFx.Json.JsonIgnore]
	public const float MATCH_BASE_SCORE = 0.0f;
	/// <summary>
	/// Multiplies the match's scoreBonus in the Blitz branch of Score.
	/// </summary>
	[JsonFx.Json.JsonIgnore]
	public const float MATCH_BONUS_MULTIPLIER = 1.5f;
	
	public List<ScenarioScoreRecord> scenarioScores;
	public List<ScenarioScoreRecord> mulligans;
	
	public MatchData.Type matchType;
	public int matchID;
	
	
	[JsonFx.Json.JsonIgnore]
	public Stage stage;
	
	[JsonFx.Json.JsonIgnore]
	private int? _score = null;
	
	[JsonFx.Json.JsonIgnore]
	public List<PowerupType> powerupsUsed = new List<PowerupType>();
	
	public MatchScoreRecord () {		
	}
	
	/// <summary>
	/// Expects scenarioScores and mulligans as object arrays, and each element is rebuilt by
	/// ScenarioScoreRecord(object). A missing key throws, and the int casts need the deserializer
	/// to produce boxed ints.
	/// </summary>
	public MatchScoreRecord(string json) {
		Dictionary<string,object> deserialized  = JSONDeserializer.Get < Dictionary<string,object> > (json);
		
		List<object> scenarioScores_deserialized = new List<object>((object[])deserialized["scenarioScores"]);
		scenarioScores = new List<ScenarioScoreRecord>();
		foreach(object obj in scenarioScores_deserialized) {
			scenarioScores.Add(new ScenarioScoreRecord(obj));
		}
		scenarioScores_deserialized.Clear();

		List<object> mulligans_deserialized = new List<object>((object[])deserialized["mulligans"]);
		mulligans = new List<ScenarioScoreRecord>();
		foreach(object obj in mulligans_deserialized) {
			mulligans.Add(new ScenarioScoreRecord(obj));
		}
		mulligans_deserialized.Clear();
		
		StageInt = (int)deserialized["StageInt"];
        // The Score setter ignores the value and stores a freshly computed Score, so the number
        // read from the JSON is not kept.
        Score = (int)deserialized["Score"];
		// matchType is stored as the enum name, for example "Career".
		matchType = (MatchData.Type)System.Enum.Parse(typeof(MatchData.Type),(string)deserialized["matchType"]);
		matchID = (int)deserialized["matchID"];
		
		deserialized.Clear();
	}
	
	
	/// <summary>
	/// Counts each powerup across both kept and mulliganed scenarios and skips GoldenBall. For
	/// example, two scenarios that each used X plus one mulligan that used X give X = 3. The setter
	/// only logs a warning and discards the value.
	/// </summary>
	public Dictionary<PowerupType,int> UsedPowerupCount {
		get {
			Dictionary<PowerupType,int> usedCount = new Dictionary<PowerupType, int>();
			
			foreach(ScenarioScoreRecord scenario in this.scenarioScores)
			{
				foreach(PowerupType t in scenario.powerupsUsed)
				{
					if (t != PowerupType.GoldenBall)
					{
						if (usedCount.ContainsKey(t))
							usedCount[t]++;
						else
							usedCount.Add(t, 1);
					}
				}
			}
			
			foreach(ScenarioScoreRecord mulligan in this.mulligans)
			{
				foreach(PowerupType t in mulligan.powerupsUsed)
				{
					if (t != PowerupType.GoldenBall)
					{
						if (usedCount.ContainsKey(t))
							usedCount[t]++;
						else
							usedCount.Add(t, 1);
					}
				}
			}
		
			return usedCount;
		}
		set {
			SelneRa.CGDebug.LogWarning("here for serialization");
		}
	}
	
	[JsonFx.Json.JsonIgnore]
	public int Goals {
		get {
			int score = 0;
			
			// Null entries are skipped. Goals and Misses are complementary for each non-null
			// record.
			for(int i=0; i<scenarioScores.Count; ++i) {
				ScenarioScoreRecord scenario = scenarioScores[i];
				if (scenario != null && scenario.Goal) {
					score++;
				}
			}
			return score;
		}
	}

	[JsonFx.Json.JsonIgnore]
	public int Misses {
		get {
			int miss = 0;
			
			for(int i=0; i<scenarioScores.Count; ++i)
			{
				ScenarioScoreRecord scenario = scenarioScores[i];
				if (scenario != null && scenario.miss)
				{
					miss++;
				}
			}
			return miss;
		}
	}
		
	/// <summary>
	/// Exposes the JsonIgnored stage as an int, so the stage still goes through JSON under the name
	/// StageInt.
	/// </summary>
	public int StageInt {
		get {
			return (int)stage;
		}
		set {
			stage = (Stage)value;
		}
	}
	
	[JsonFx.Json.JsonIgnore]
	private int TotalScenarios {
		get {						
			MatchData matchData = StageManager.GetMatch(matchID);
			if(matchData != null && matchData._QuestData != null && matchData._QuestData._RoundData != null)
			{
				List<RoundData> rounds = matchData._QuestData._RoundData;
				
				int questScenarioCount = 0;
				
				foreach(RoundData round in rounds)
				{
					if(round._Scenarios != null && round._Scenarios.Count > 0)
					{
						questScenarioCount += round._NumberOfShots;
					}
				}
				
				return questScenarioCount;
			}
			
			return 0;
		}
	}
	
	[JsonFx.Json.JsonIgnore]
	public bool MatchComplete {
		get {
			// Equal counts mean the match is complete. Fewer means it is still running. More is
			// logged as an error and treated as not complete. With no quest data both sides are 0,
			// so an empty record counts as complete.
			if (this.Goals + this.Misses == this.TotalScenarios) {
				return true;
			}
			
			else if (this.Goals + this.Misses < this.TotalScenarios) {
				return false;
			}
			
			else {
				SelneRa.CGDebug.LogError("Error: more goals and misses than shots in the whole match");
				return false;
			}
		}
	}
	
	public int Score {
		get {
            // Blitz score is the sum of the scenario scores plus Goals × scoreBonus × 1.5 /
            // scenario count. For example, scores 100 and 50, 2 goals, scoreBonus 10 and 4
            // scenarios give 150 + 30/4 = 157.5, which rounds to 158.
            if (StageManager.CurrentMatchType == MatchData.Type.Blitz)
            {
				float score = (StageManager.CurrentMatchType == MatchData.Type.Blitz) ? MATCH_BASE_SCORE : 0.0f; // add in bonus for completion
				
				foreach(ScenarioScoreRecord ssr in scenarioScores)
				{
					score += ssr.score;
				}
				score += (Goals * (StageManager.GetMatch (this.stage, this.matchID).scoreBonus * MATCH_BONUS_MULTIPLIER) / StageManager.GetMatch(this.stage, this.matchID).scenarios.Count);
				
				this._score = Mathf.RoundToInt(score);
			}
			else if(StageManager.CurrentMatchType==MatchData.Type.Career || StageManager.CurrentMatchType == MatchData.Type.EVENT)
			{
				// Career and EVENT matches take the QuestManager's running total instead of
				// summing scenarioScores.
				this._score = Mathf.RoundToInt(QuestManager.Instance.GetTotalScenarioScore());
			}
			
			else if (StageManager.CurrentMatchType == MatchData.Type.Challenge) {
				// Challenge matches use the persistent challenge score. All other types score 0.
				this._score = Data.Persistent.challengeScore;
			}
            else
            {
                this._score = 0;
            }				

			return this._score.Value;
		}
		set {
			this._score = this.Score;
		}
	}

	/// <summary>
	/// Serializes through JSONDeserializer.Set and logs the JSON before returning it.
	/// </summary>
	public string ToJson (bool debug = false) {
		string json = JSONDeserializer.Set<MatchScoreRecord>(this);
		SelneRa.CGDebug.Log(json);
		return json;
	}
	
	/// <summary>
	/// If several records share the scenarioID, the last one in the list is used. When none
	/// matches, only an error is logged and nothing changes.
	/// </summary>
	public void Mulligan(int scenarioID) {
		ScenarioScoreRecord scoreRecord = null;
		foreach(ScenarioScoreRecord score in scenarioScores) {
			if (score.scenarioID == scenarioID) {
				scoreRecord = score;
			}
		}
		
		if (scoreRecord != null) {
			scenarioScores.Remove(scoreRecord);			
			RecordMulligan(scoreRecord);
			
			// The round gets the mulligan recorded before the scenario is removed from it. Each
			// step checks separately for an active round.
			RoundData rd = QuestManager.Instance.GetRoundData();
			if(rd != null)
				rd.RecordRoundsMulligan(scoreRecord);			
			
			if(QuestManager.Instance.GetRoundData() != null)
			{
				QuestManager.Instance.GetRoundData().RemoveRoundScenario(scenarioID);
			}
		}
		else {
			SelneRa.CGDebug.LogError("Tried to mulligan, but couldn't find the score record to mulligan away");
		}
	}
	
	public void RecordMulligan(ScenarioScoreRecord ssr)
	{
		this.mulligans.Add(ssr);
	}
}
