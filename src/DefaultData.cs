/*
 * Defines a value struct that pairs a match number with a profile image URL and a count of
 * friends, plus a class of shared string and float constants.
 */
using UnityEngine;

public struct MatchSocialInfo
{
    public int matchId;
    public string fbProfileImageUrl;
    public int numFriendsStuckHere;

    /// <summary>
    /// Assigns every field, which a struct constructor must do before it returns.
    /// </summary>
    public MatchSocialInfo(int matchId, string fbProfileImageUrl, int numFriendsStuckHere)
    {
        this.matchId = matchId;
        this.fbProfileImageUrl = fbProfileImageUrl;
        this.numFriendsStuckHere = numFriendsStuckHere;
    }
}

public class DefaultData
{
    public const string PERSISTENT_DATA_PLAYERPREFS_KEY = "GameData";

    public const string FLURRY_IOS_ID = "<FLURRY_IOS_ID>";
    public const string FLURRY_ANDROID_ID = "<FLURRY_ANDROID_ID>";

    public const string TWITTER_CONSUMER_KEY = "<TWITTER_CONSUMER_KEY>";
    public const string TWITTER_CONSUMER_SECRET = "<TWITTER_CONSUMER_SECRET>";

    //Provides a threshold that the offline algorithm considers as a success...
    public const float MIN_SUCCESSFUL_MATCH_GOALS = 0.7f;

    public const string ITUNES_APP_ID = "<ITUNES_APP_ID>";
}
