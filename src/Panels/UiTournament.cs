using System.Collections.Generic;
using SelneRa;
using UnityEngine;

/// <summary>
/// The tournament screen: the filter shown, the player's entry found under each filter, the
/// player's row and the new-rank badge. Shown or a filter button (World, Country, Friends) clicked,
/// it asks the server for that filter's standings and lists them.
/// </summary>
public class UiTournament : GuiPanel
{
	public GameObject _PlayerTemplateWidget;
	public GameObject _NewRankWidget;
	public UiTournamentMenu _TournamentMenu;
	public UIButton _PlayButton;
	public UIButton[] _FilterButtons;

	/// <summary>The tournament standings; the round HUD ranks the player among them.</summary>
	public static List<LBEntry> pLeaderboard { get; set; }

	public TournamentFilterType pSelectedTournament { get; set; }
	public LBEntry pWorldEntry { get; set; }
	public LBEntry pCountryEntry { get; set; }
	public LBEntry pFriendsEntry { get; set; }

	protected override void Awake()
	{
		base.Awake();
		for(int i = 0; i < _FilterButtons.Length; i++)
		{
			TournamentFilterType filter = (TournamentFilterType)i;
			UIEventListener.Get(_FilterButtons[i].gameObject).onClick += (go) =>
			{
				pSelectedTournament = filter;
				GetLeaderboard();
			};
		}
	}

	protected override void OnShown()
	{
		base.OnShown();
		GetLeaderboard();
	}

	private void GetLeaderboard()
	{
		WSLeaderboard.GetLeaderboard(pSelectedTournament, OnLeaderboard, null);
	}

	private void OnLeaderboard(WebServiceEvent inEvent, string inData, object inUserData)
	{
		if(inEvent != WebServiceEvent.COMPLETE)
			return;
		pLeaderboard = JSONDeserializer.Get<List<LBEntry>>(inData);
		_TournamentMenu.PopulateItems(pLeaderboard);
	}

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
