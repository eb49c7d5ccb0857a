/*
 * Unity asset for one kick scenario: player, goalie and look-at positions, kick type,
 * difficulties, obstacles and collectibles. PlayerDistance is the straight-line distance from the
 * player position to the look-at point. The static GetScenarioData resolves a scenario by match
 * index and scenario index within the current stage.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScenarioData : ScriptableObject
{
	public bool positionFixed = false;
	public List<ObstacleData> obstacles;

    [Range(0f, 1f)] public float gestureDifficulty = 0.5f;
	/// <summary>
	/// With the defaults the player stands 10 units from the look-at point, so PlayerDistance is
	/// 10.
	/// </summary>
	public Vector3 playerPosition = new Vector3(0,0,-10);
	public KickType kickType = KickType.Volley;
    [Range(0, 10)]public int goalieDifficulty = 1;
	public Vector3 lookAt = new Vector3(0,0,0);
	public Vector3 goaliePos = new Vector3(0,0,0);
	
	public List<CollectibleData> _CollectibleData = new List<CollectibleData>();
	
	public bool HasBulletTimeGesture
	{
		get
		{
			// Always false, whatever the scenario's data.
			return false;
		}
	}
	
	public float PlayerDistance {
		get {
			return Vector3.Distance(this.playerPosition, this.lookAt);
		}
	}
		
	/// <summary>
	/// Looks up a scenario in the current stage, from the first quest round when the match has one.
	/// An out-of-range scenarioID falls back to 0.
	/// Any exception is logged and the plain list is tried instead.
	/// </summary>
	public static ScenarioData GetScenarioData(int matchID, int scenarioID)
	{
        SelneRa.CGDebug.Log(matchID + " - " + scenarioID);
        SelneRa.CGDebug.Log(StageManager.currentStage.ToString());
		// Match data is indexed by matchID within StageManager.currentStage.
		MatchData[] data = StageManager.GetMatches(StageManager.currentStage);
		
		try
		{
			MatchData match = data[matchID];
			
			if(match != null && match._QuestData != null && match._QuestData._RoundData != null && match._QuestData._RoundData.Count > 0)
			{
				// Only IDs past the last index are reset. For example, with 5 scenarios in the
				// first round, ID 7 becomes 0.
				if (scenarioID > match._QuestData._RoundData[0]._Scenarios.Count - 1) {
				scenarioID = 0;
				}
				return match._QuestData._RoundData[0]._Scenarios[scenarioID];
			}
			else
			{
				if (scenarioID > data[matchID].scenarios.Count - 1) {
				scenarioID = 0;
				}
				return data[matchID].scenarios[scenarioID];
			}
		}
		catch(System.Exception ex)
		{
			SelneRa.CGDebug.LogException(ex + "Match ID : " + matchID + " Scenario ID : " + scenarioID);
			// Uses the plain scenarios list with the possibly reset ID. An exception here
			// propagates to the caller.
			return data[matchID].scenarios[scenarioID];
		}
	}
	
	public override string ToString () {
		return string.Format ("[ScenarioData: Defender Count={0}, kickType={1}, goalieDifficulty={2}, playerPosition={3}]", obstacles.Count, kickType, goalieDifficulty, playerPosition);
	}
}
