using System;
using System.Collections.Generic;

/// <summary>
/// Last week's tournament from the server: its leaders and the player's award ("Coins|500"), null when none.
/// </summary>
[Serializable]
public class LastWeekVO
{
	public List<LBEntry> leaders;
	public string award;
}
