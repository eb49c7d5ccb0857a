namespace SelneRa
{
	/// <summary>The game server's Facebook calls.</summary>
	public static class WSFacebook
	{
		/// <summary>The players whose Facebook ids are in inFacebookIdsJson (a JSON array), as a JSON array.</summary>
		public static void GetFBFriends(WebServiceEventHandler inHandler, string inFacebookIdsJson, object inUserData)
		{
			string json;
			bool ok = GameServer.GetBuddies(inFacebookIdsJson, out json);
			inHandler(ok ? WebServiceEvent.COMPLETE : WebServiceEvent.ERROR, json, inUserData);
		}
	}
}
