using System.Collections.Generic;
using SelneRa;
using UnityEngine;

/// <summary>
/// The home screen. Entering asks the server for last week's tournament leaders; a pending award is
/// kept as "LeaderboardAwards" and makes the weekly reward due.
/// </summary>
public class HomeLogic : StateBase
{
	public static List<LBEntry> pLeaders { get; set; }
	public static bool pShowTournamentReward { get; set; }

	protected override void Init()
	{
		base.Init();
		WSLeaderboard.GetLastWeek(OnLastWeek, null);
	}

	void OnLastWeek(WebServiceEvent inEvent, string inData, object inUserData)
	{
		if(inEvent != WebServiceEvent.COMPLETE)
			return;
		LastWeekVO lastWeek = JSONDeserializer.Get<LastWeekVO>(inData);
		pLeaders = lastWeek.leaders;
		if(!string.IsNullOrEmpty(lastWeek.award))
		{
			PlayerPrefs.SetString("LeaderboardAwards", lastWeek.award);
			pShowTournamentReward = true;
		}
	}
}
