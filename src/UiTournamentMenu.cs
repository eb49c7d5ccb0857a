/*
 * Shows tournament leaderboard rows for the selected filter (world, country or friends) and
 * records the local player's entry. PopulateItems caches the list, ranks friends by score, finds
 * the player by UUID and stores that entry on the tournament UI and pre-match logic. It then
 * builds only as many row widgets as fit the menu plus a buffer, tagging each with its list index.
 * As rows are recycled while scrolling, SetNextItemInMenu uses that index to refill a widget from
 * the cached list.
 */
using System.Collections.Generic;
using UnityEngine;
using SelneRa;
using System;

public class UiTournamentMenu : CGUIMenu
{
	public UiTournament _TournamentUI;

	/// <summary>
	/// Last leaderboard passed in; kept so a null argument can redraw it and so recycled rows can
	/// fetch their entries.
	/// </summary>
	private List<LBEntry> mLeaderboardList;

	public UiLeaderboardItem _UnRankedWidget;

	public void PopulateItems(List<LBEntry> leaderboard)
	{
		// A null argument keeps the cached list, so calling with null redraws the previous data.
		if(leaderboard != null)
		{
			mLeaderboardList = leaderboard;
			mMaxItems = mLeaderboardList.Count;
		}
		leaderboard = mLeaderboardList;
		if(leaderboard == null)
			return;

		bool isPlayerInList = false;


		// Friends lists are sorted by score, highest first, and then ranked by position. For
		// example, scores 50, 80 and 30 become 80, 50, 30 with ranks 1, 2, 3.
		if(_TournamentUI.pSelectedTournament == TournamentFilterType.Friends)
		{
			leaderboard.Sort((a,b)=>
				{
					return b.score.CompareTo(a.score);
				}
				);
		}	

		for(int i = 0; i < leaderboard.Count; i++)
        {
			if(_TournamentUI.pSelectedTournament == TournamentFilterType.Friends)
			{
				leaderboard[i].rank = (1 + i);
			}

			// The local player's row is found by comparing its member id with this device's UUID.
			bool isPlayer = leaderboard[i].member == Utilities.GetUUID();
			if(isPlayer)
			{
				isPlayerInList = true;
				BlitzLogic.Instance._BlitzPreMatchLogic.pPlayerEntry = leaderboard[i];

				if(_TournamentUI.pSelectedTournament == TournamentFilterType.World)
				{
					_TournamentUI.pWorldEntry =  leaderboard[i]; 
				}
				else if(_TournamentUI.pSelectedTournament == TournamentFilterType.Country)
				{
					_TournamentUI.pCountryEntry =  leaderboard[i]; 
				}
				else if(_TournamentUI.pSelectedTournament == TournamentFilterType.Friends)
				{
					_TournamentUI.pFriendsEntry =  leaderboard[i]; 
				}
			}
           
		}

		if(isPlayerInList)
		{
			_TournamentUI._PlayerTemplateWidget.SetActive(true);
			if(_UnRankedWidget != null)
				_UnRankedWidget.gameObject.SetActive(false);
		}
		else if(BlitzLogic.Instance._BlitzPreMatchLogic.pPlayerRank == -1 && _UnRankedWidget != null)
		{
			_UnRankedWidget.gameObject.SetActive(true);
			_UnRankedWidget._Name.text = Localization.Get("you");
			_UnRankedWidget._CountryIcon.spriteName = SelneRa.Location.GetCountry();
		}
		

		ClearMenu();
		// Rows are created only for the first visible-plus-buffer entries; the rest are filled in
		// later through SetNextItemInMenu.
		for(int i = 0; i < mItemsInMenu + _BufferItemsCount; i++)
		{
			if(leaderboard.Count > i )
			{
				GameObject itemGO = AddTemplateWidget();
				UiLeaderboardItem lbItem = itemGO.GetComponent<UiLeaderboardItem>();
				lbItem.SetupItem(leaderboard[i], true);


                CGWidget w = itemGO.GetComponent<CGWidget>();
                if (w != null)
                {
                    // The stored index is what SetNextItemInMenu later uses to look up this row's
                    // entry.
                    w.SetIndex(i);
                }

				itemGO.SetActive(true);
			}
		}

        if (!isPlayerInList)
        {
            PlayerPrefs.DeleteKey("NotificationSet");
        }

		if(_TournamentUI.pSelectedTournament == TournamentFilterType.World)
		{
			_TournamentUI._PlayerTemplateWidget.SetActive(_TournamentUI.pWorldEntry != null);
		}
		else if(_TournamentUI.pSelectedTournament == TournamentFilterType.Country)
		{
			_TournamentUI._PlayerTemplateWidget.SetActive(_TournamentUI.pCountryEntry != null);
		}
		else if(_TournamentUI.pSelectedTournament == TournamentFilterType.Friends)
		{
			_TournamentUI._PlayerTemplateWidget.SetActive(_TournamentUI.pFriendsEntry != null);
		}

		_TournamentUI.SetPlayerEntry();

		_TournamentUI.OnNewRank(BlitzLogic.Instance._NewRankAchieved);
	}

    protected override void SetNextItemInMenu(CGWidget inWidget)
    {
        base.SetNextItemInMenu(inWidget);
        if (inWidget != null)
        {
            UiLeaderboardItem tournamentItem = inWidget.gameObject.GetComponent<UiLeaderboardItem>();
            try
            {
                // The count check skips widgets whose index lies past the end of the cached list.
                if (tournamentItem != null && mLeaderboardList != null && mLeaderboardList.Count > inWidget.GetIndex())
                {
                    tournamentItem.Reset();
                    tournamentItem.SetupItem(mLeaderboardList[inWidget.GetIndex()], true);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message + " : " + inWidget.GetIndex());
            }
        }
    }
}
