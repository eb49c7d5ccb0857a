/// <summary>The game's states; a state XLogic is States.X.</summary>
public enum States
{
	CareerMap,
	MatchSelect,
	SinglePlayer,
	Blitz,
	BlitzPreMatch,
	PWF,
	StageSelect,
	Home
}
