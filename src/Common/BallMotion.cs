/// <summary>
/// Whether the ball is in the air or rolling.
/// </summary>
public enum BallMotion
{
	Airborne,
	Rolling
}
