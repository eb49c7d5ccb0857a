namespace SelneRa
{
	/// <summary>The game server's challenge calls.</summary>
	public static class WSChallengeSystem
	{
		/// <summary>The player's challenges as a JSON array (COMPLETE), or ERROR with the server's error text.</summary>
		public static void GetChallenges(WebServiceEventHandler inHandler, object inUserData)
		{
			string json;
			bool ok = GameServer.GetChallenges(out json);
			inHandler(ok ? WebServiceEvent.COMPLETE : WebServiceEvent.ERROR, json, inUserData);
		}
	}
}
