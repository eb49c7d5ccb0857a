/*
 * Stores one kick's result: goal or miss, ball position relative to the goal, powerups used,
 * gesture result, scenario id and score. The main constructor computes the score from a range
 * index, the multiplier and a bonus, and can raise the static OnScoreRecorded. The object
 * constructor rebuilds a record from a deserialized dictionary. The ball position is kept as two
 * public floats behind a JsonIgnored Vector2.
 */
using System.Collections.Generic;
using UnityEngine;




[System.Serializable]
public class ScenarioScoreRecord
{
    /// <summary>
    /// Base points for score range indices 1, 2 and 3 in CalcScore.
    /// </summary>
    [JsonFx.Json.JsonIgnore]
	public const int _InnerGoalScore = 30;
    [JsonFx.Json.JsonIgnore]
    public const int _MidGoalScore = 90;
    [JsonFx.Json.JsonIgnore]
    public const int _OuterGoalScore = 150;
			
	[JsonFx.Json.JsonIgnore]
	public Vector2 relBallPosition {
		get {
			return new Vector2(this.relBallPositionX, this.relBallPositionY);
		}
		set {
			relBallPositionX = value.x;
			relBallPositionY = value.y;
		}
	}
	
	public float relBallPositionX;
	public float relBallPositionY;
	
	public PowerupType[] powerupsUsed;
	public GestureResult? gestureResult;
	
	public int score;
	private int mScoreBonus;
	
	/// <summary>
	/// Only goals get a score: 30, 90 or 150 for indices 1, 2 and 3, and 0 for any other index,
	/// times ScenarioMultiplier, rounded, plus the bonus. For example, index 2 with multiplier 1.5
	/// and bonus 10 gives 145. A miss returns score unchanged.
	/// </summary>
	public int CalcScore(int matchIndex, Stage stage, int inScoreRangeIdx)
	{
		if (Goal)
		{
			float scoreWeight = 0;
			switch(inScoreRangeIdx)
			{
				case 1 :
                    scoreWeight = _InnerGoalScore;
					break;
				case 2 :
                    scoreWeight = _MidGoalScore;
					break;
				case 3 :
                    scoreWeight = _OuterGoalScore;
					break;
			}
			
			scoreWeight*=ScenarioMultiplier;
			score = UnityEngine.Mathf.RoundToInt(scoreWeight);
			
			score += mScoreBonus;
		}
		return score;
	}
	
	public static float CalcScoringDistance(Vector2 relBallPosition) {
		/* NOTE: These calculations are made from the one corner - orientation doesn't matter */
		
		//normalize position so that it is relative to its goal corner
		Vector2 pos = relBallPosition;
		// Folds x to its absolute value and clamps the point to [0, 3.53] × [0, 2.38].
		if (pos.x < 0.0f) { pos.x = -pos.x; }
		pos.y = Mathf.Max(pos.y, 0.0f);
		pos.x = Mathf.Min(pos.x, 3.53f);
		pos.y = Mathf.Min(pos.y, 2.38f);
		
		float dist;
		
		//static goalie -> use 2 offsets to get proper distance
		if (pos.y > 1.19f) { // did not hit ground
			if (pos.x > 2.34f) { //hit within goalie blocked area
				dist = (new Vector2(pos.x - 2.34f, pos.y - 1.19f)).magnitude;
			}
			else {
				dist = pos.y - 1.19f;
			}
		}
		
		//below goalie -> regular distance to diagonal back post
		else if (3.53f - pos.x > pos.y) {
			// For example, (-3.0, 0.5) becomes (3.0, 0.5). Since 0.53 > 0.5, dist = (3.0 − 3.53 +
			// 1.88) × 0.70711 ≈ 0.955, and it never goes below 0.
			dist = Mathf.Max((pos.x - 3.53f + (2.38f - pos.y)) * 0.70711f, 0.0f);		
		}
		
		//hit ground near blocked goalie area
		else {
			dist = (new Vector2(pos.x - 2.34f, pos.y - 1.19f)).magnitude;
		}
		
		return dist;
	}
	
	
	[JsonFx.Json.JsonIgnore]
	public static event System.Action<int, int> OnScoreRecorded;
	
	
	private float _scenarioMultiplier;
	public float ScenarioMultiplier {
		get {
			return this._scenarioMultiplier;
		}
		set {
			// Values below 1 are raised to 1, so a miss's 0 becomes 1. The parameterless
			// constructor writes 0 to the field directly.
			this._scenarioMultiplier = Mathf.Max(1.0f, value);
		}
	}
	
	public bool miss;
	
	[JsonFx.Json.JsonIgnore]
	public bool Goal {
		get {
			return !this.miss;
		}
		set {
			this.miss = !value;
		}
	}

	public int scenarioID;

	/// <summary>
	/// Goal, bonus and multiplier are set before CalcScore because it reads them. The event fires
	/// only when broadcastEvent is true and there are subscribers. Powerups and gesture are
	/// assigned after the event.
	/// </summary>
	public ScenarioScoreRecord(bool goal, float multiplier, Vector2 ballPos, int scenarioID, int matchID, Stage stage, PowerupType[] powerupsUsed, GestureResult? gestureResult, bool broadcastEvent=true, int inScoreRange=0, int inScoreBonus=0)
	{
		this.scenarioID = scenarioID;
        relBallPosition = ballPos;
		this.Goal = goal;
		this.mScoreBonus = inScoreBonus;
        ScenarioMultiplier = multiplier;
		
        int scoreVal = this.CalcScore(matchID, stage, inScoreRange);
		if (OnScoreRecorded != null && broadcastEvent) {
			OnScoreRecorded(scoreVal, inScoreRange);
		}
		
		this.powerupsUsed = powerupsUsed;
		this.gestureResult = gestureResult;
	}
	
	/// <summary>
	/// Leaves score at 0 and raises no event.
	/// </summary>
	public ScenarioScoreRecord(float multiplier, Vector2 ballPos)
	{
        relBallPosition = ballPos;
		this.Goal = true;
        ScenarioMultiplier = multiplier;
	}
	
	public ScenarioScoreRecord()
	{
		miss = true;
		_scenarioMultiplier = 0.0f;
		relBallPosition = Vector2.zero;
	}
	
	/// <summary>
	/// Numbers may arrive as double or int, so the type name is checked before casting. A null
	/// gestureResult stays null, and a null powerupsUsed array becomes empty. Powerup names are
	/// parsed with Enum.Parse.
	/// </summary>
	public ScenarioScoreRecord(object obj) {
		Dictionary<string, object> dic = (Dictionary<string, object>)obj;
		// Goes through the clamping setter, so a stored value below 1 comes back as 1.
		ScenarioMultiplier = System.Convert.ToSingle(dic["ScenarioMultiplier"]);
		object o = dic["relBallPositionX"];
		if (o.GetType ().ToString().ToLower ().Contains ("double"))
			relBallPositionX = (float)(double)(o);
		else
			relBallPositionX = (int)(o);
		
		o = dic["relBallPositionY"];
		if (o.GetType ().ToString().ToLower ().Contains ("double"))
			relBallPositionY = (float)(double)(o);
		else
			relBallPositionY = (int)(o);
		
		gestureResult = null;
		o = dic["gestureResult"];
		if (o != null)
		{
			gestureResult = new GestureResult(o);
		}
		
		List<object> powerupsUsedObj = new List<object>((object[])dic["powerupsUsed"] ?? new object[0]);
		List<PowerupType> powerupsUsedList = new List<PowerupType>();
		
		foreach (object po in powerupsUsedObj)
		{
			powerupsUsedList.Add((PowerupType)System.Enum.Parse(typeof(PowerupType),(string)po));	
		}
		powerupsUsedObj.Clear();
		powerupsUsed = powerupsUsedList.ToArray();
		powerupsUsedList.Clear();
		
		score = (int)dic["score"];
		
		miss = (bool)dic["miss"];		
		scenarioID = (int)dic["scenarioID"];
	}
	
	public string ToJson(bool debug = false) {
		
		string json = JSONDeserializer.Set<ScenarioScoreRecord>(this);
		SelneRa.CGDebug.Log(json);
		return json;
	}
	
	public override string ToString() 
	{
		return string.Format ("Goal={0}, Scenario={1}, BallPos={2}", this.Goal, this.scenarioID, relBallPosition);
	}
}
