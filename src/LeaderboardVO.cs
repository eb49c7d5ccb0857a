/*
 * Serializable wrapper that holds the leaderboard rows as a list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LeaderboardVO
{
    public List<LeaderboardEntryVO> leaders = new List<LeaderboardEntryVO>();
}
