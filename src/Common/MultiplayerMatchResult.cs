/// <summary>
/// A multiplayer match outcome: lost, won or tied.
/// </summary>
public enum MultiplayerMatchResult
{
	Lost,
	Won,
	Tied
}
