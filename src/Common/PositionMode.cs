/// <summary>
/// Where PlayerModelAligner puts the player model.
/// </summary>
public enum PositionMode
{
	SinglePlayer,
	Multiplayer
}
