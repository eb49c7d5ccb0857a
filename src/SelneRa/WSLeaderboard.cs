namespace SelneRa
{
	/// <summary>The game server's tournament leaderboard calls.</summary>
	public static class WSLeaderboard
	{
		/// <summary>The standings under inFilter as a JSON array of LBEntry (COMPLETE), or ERROR with the server's error text.</summary>
		public static void GetLeaderboard(TournamentFilterType inFilter, WebServiceEventHandler inHandler, object inUserData)
		{
			string json;
			bool ok = GameServer.GetLeaderboard(inFilter.ToString(), out json);
			inHandler(ok ? WebServiceEvent.COMPLETE : WebServiceEvent.ERROR, json, inUserData);
		}

		/// <summary>Last week's leaders and the player's award as a LastWeekVO's JSON (COMPLETE), or ERROR.</summary>
		public static void GetLastWeek(WebServiceEventHandler inHandler, object inUserData)
		{
			string json;
			bool ok = GameServer.GetLastWeek(out json);
			inHandler(ok ? WebServiceEvent.COMPLETE : WebServiceEvent.ERROR, json, inUserData);
		}
	}
}
