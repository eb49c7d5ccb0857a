/// <summary>
/// SHOOT rounds last a number of shots, TIMER rounds last a time.
/// </summary>
public enum Quest_Type
{
	SHOOT,
	TIMER
}
