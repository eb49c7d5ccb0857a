/// <summary>
/// Career stages, in the order they unlock.
/// </summary>
public enum Stage
{
	Junior,
	Amateur,
	Pro
}
