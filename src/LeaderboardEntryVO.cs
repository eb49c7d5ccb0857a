/*
 * Serializable record of one leaderboard row: score and match data plus the player's social
 * profile.
 */
using System;
using UnityEngine;

[Serializable]
public class LeaderboardEntryVO
{
    public int highScore = 0;
    public bool[] matchBalls;
    public int matchID;
    public int stageID;

    public int index;
    public string facebookId;
    public string firstName;
    public string lastName;
    public string pictureURL;
}
