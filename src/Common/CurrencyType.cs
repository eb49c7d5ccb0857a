/// <summary>
/// Currency kinds, valued 0 to 2 in the order declared.
/// </summary>
public enum CurrencyType
{
	Crowns,
	Cash,
	HeartsPack
}
