using SelneRa;
using UnityEngine;

/// <summary>
/// One leaderboard row: rank, name and score of an entry.
/// </summary>
public class UiLeaderboardItem : MonoBehaviour
{
	public UILabel _Rank;
	public UILabel _Name;
	public UILabel _Score;
	public UISprite _CountryIcon;

	public void SetupItem(LBEntry inEntry, bool inShowRank)
	{
		if(_Rank != null)
			_Rank.text = inShowRank ? inEntry.rank.ToString() : string.Empty;
		if(_Name != null)
			_Name.text = inEntry.member;
		if(_Score != null)
			_Score.text = inEntry.score.ToString();
		CGDebug.Log(name + ": " + inEntry.rank + " " + inEntry.member + " " + inEntry.score, CGDebug.Mask.Tournament);
	}

	/// <summary>Clears the row before it shows another entry.</summary>
	public void Reset()
	{
		if(_Rank != null)
			_Rank.text = string.Empty;
		if(_Name != null)
			_Name.text = string.Empty;
		if(_Score != null)
			_Score.text = string.Empty;
	}
}
