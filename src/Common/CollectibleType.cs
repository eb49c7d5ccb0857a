/// <summary>
/// Things a scenario can hold for the ball to collect.
/// </summary>
public enum CollectibleType
{
	None,
	Star,
	Timer
}
