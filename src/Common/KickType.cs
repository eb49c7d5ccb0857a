/// <summary>
/// Kinds of kick: a volley or a kick along the ground.
/// </summary>
public enum KickType
{
	Volley,
	Ground
}
