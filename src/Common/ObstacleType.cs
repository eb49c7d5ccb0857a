/// <summary>
/// Kinds of obstacle: a defender or a wall.
/// </summary>
public enum ObstacleType
{
	Defender,
	Wall
}
