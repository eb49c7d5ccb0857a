/*
 * Holds plain data for multiplayer matches: random-match settings, a per-match score card, outfit
 * IDs and a player's career stats. Only MultiplayerStats has behaviour. Its JSON constructor
 * deserializes into a temporary instance, copies the fields across, and passes the icon URL to
 * SetProfileIcon. An empty URL sets the default icon right away. Any other URL starts a load with
 * a callback, so GetProfileIcon can return null until that callback runs.
 */
using UnityEngine;
using System.Collections.Generic;

#region RandomMatch Class
public class RandomMatch
{
	public int _Stage = 0;
	/// <summary>
	/// The default is an empty array, so code can loop over it without checking for null.
	/// </summary>
	public Vector2[] _RandomScenarios = new Vector2[0];
}
#endregion

#region MultiplayerScoreCard Class
public class MultiplayerScoreCard
{
	public string _Name = string.Empty;
	public Texture _PlayerIcon = null;
	public int _Score = 0;
	public int _AttemptedShots = 0;
	public int _GoalsScored = 0;
	public MultiplayerMatchResult _MatchStatus = MultiplayerMatchResult.Lost;
	public int _MaxComboAchieved = 0;
	public int _Reward = 0;
	public int _Streak = 0;
	public int _CurrentShotScore = 0;
}
#endregion

#region MultiplayerUserData
public class MultiplayerUserData
{
	public string _SkinId = string.Empty;
	public string _HairId = string.Empty;
	public string _ShirtId = string.Empty;
	public string _ShortsId = string.Empty;
	public string _SocksId = string.Empty;
	public string _ShoesId = string.Empty;
}
#endregion

#region MultiplayerStats
public class MultiplayerStats
{
	public string _PlayerId;
	public string _PlayerName;
	public string _IconUrl;
	public string _Country;
	
	public int _TotalMatchesPlayed;
	public int _TotalMatchesWon;
	public int _TotalMatchesTied;
	public int _WinningStreak;
	
	public int _CurrentLevel;
	public int _Crowns;
	
	private Texture mProfileIcon;
	public MultiplayerUserData _UserCustomization = new MultiplayerUserData();
	
	public Dictionary<string, int[]> _PrevMatchesScores = new Dictionary<string, int[]>();
	
	public MultiplayerStats ()
	{
	}
	
	public MultiplayerStats (string json, Texture inDefaultProfileIcon)
	{
		// The URL is not copied directly here; SetProfileIcon assigns it so that the icon load
		// starts.
		MultiplayerStats parsed = JSONDeserializer.Get<MultiplayerStats>(json); 
		_PlayerId = parsed._PlayerId;
		_PlayerName = parsed._PlayerName;
		_Country = parsed._Country;
		SetProfileIcon(parsed._IconUrl, inDefaultProfileIcon);
		
		_TotalMatchesPlayed = parsed._TotalMatchesPlayed;
		_TotalMatchesWon = parsed._TotalMatchesWon;
		_TotalMatchesTied = parsed._TotalMatchesTied;
		_WinningStreak = parsed._WinningStreak;
		
		_CurrentLevel = parsed._CurrentLevel;
		_Crowns = parsed._Crowns;
		
		_PrevMatchesScores = parsed._PrevMatchesScores;
		// These two are object references, so this instance shares the dictionary and
		// customization object with the parsed one.
		_UserCustomization = parsed._UserCustomization;
	}
	
	public void SetProfileIcon(string  inURL, Texture inDefaultProfileIcon)
	{
		_IconUrl = inURL;
		if(string.IsNullOrEmpty(_IconUrl))
		{
			mProfileIcon = inDefaultProfileIcon;
		}
		else
		{
			// OnTextureLoaded uses inUserData as the fallback on error, which is why the default
			// icon is passed in that position.
			SelneRa.ResourceManager.LoadRaw(inURL, OnTextureLoaded, inDefaultProfileIcon,false);
		}
	}
	
	private void OnTextureLoaded(SelneRa.ResourceEvent inEvent, string inURL, object inObject, object inUserData)
	{
		// Any other event leaves mProfileIcon as it was.
		switch(inEvent)
		{
			case SelneRa.ResourceEvent.COMPLETE:
			{
				mProfileIcon = inObject as Texture;
				break;
			}
			case SelneRa.ResourceEvent.ERROR:
			{
				mProfileIcon =  inUserData as Texture;
				SelneRa.CGDebug.LogError("Error loading Texture :" + inURL, SelneRa.CGDebug.Mask.None, SelneRa.CGDebug.Priority.High);
				break;
			}
		}
	}
	
	public Texture GetProfileIcon()
	{
		// This returns the last icon set, which is null on a new instance with a non-empty URL
		// until the load callback has run.
		return mProfileIcon;
	}
}
#endregion
