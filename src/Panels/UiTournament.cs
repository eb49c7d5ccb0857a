using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tournament screen: the filter shown, the player's entry found under each filter, the
/// player's row and the new-rank badge.
/// </summary>
public class UiTournament : GuiPanel
{
	public GameObject _PlayerTemplateWidget;
	public GameObject _NewRankWidget;

	/// <summary>The tournament standings; the round HUD ranks the player among them.</summary>
	public static List<LBEntry> pLeaderboard { get; set; }

	public TournamentFilterType pSelectedTournament { get; set; }
	public LBEntry pWorldEntry { get; set; }
	public LBEntry pCountryEntry { get; set; }
	public LBEntry pFriendsEntry { get; set; }

	/// <summary>Fills the player's row with the entry stored for the selected filter.</summary>
	public void SetPlayerEntry()
	{
		LBEntry entry = pFriendsEntry;
		if(pSelectedTournament == TournamentFilterType.World)
			entry = pWorldEntry;
		else if(pSelectedTournament == TournamentFilterType.Country)
			entry = pCountryEntry;

		UiLeaderboardItem item = _PlayerTemplateWidget.GetComponent<UiLeaderboardItem>();
		if(entry != null && item != null)
			item.SetupItem(entry, true);
	}

	public void OnNewRank(bool inNewRank)
	{
		if(_NewRankWidget != null)
			_NewRankWidget.SetActive(inNewRank);
	}
}
