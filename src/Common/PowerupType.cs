/// <summary>
/// Power-up kinds, with Undefined first so the default value names none.
/// </summary>
public enum PowerupType
{
	Undefined,
	GoldenBall,
	SlowMotion
}
