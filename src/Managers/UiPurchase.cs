/// <summary>
/// Purchase keys kept in the account data.
/// </summary>
public static class UiPurchase
{
	// Stored (1) once the player has bought anything.
	public const string InAppPurchasedKey = "InAppPurchased";
}
