using SelneRa;

/// <summary>
/// The player's data: career progress and the coins ("crowns") and cash kept in the account data.
/// </summary>
public static class PlayerIOManager
{
	private static PlayerDatabase mDatabase = new PlayerDatabase();
	private static UserData mUserData = new UserData();

	public static PlayerDatabase Database
	{
		get { return mDatabase; }
	}

	public static UserData UserData
	{
		get { return mUserData; }
	}
}
