/// <summary>
/// What changed in a match; raised by MatchStateData.OnChange.
/// </summary>
public enum MatchChangeType
{
	Goal,
	Miss,
	Mulligan
}
