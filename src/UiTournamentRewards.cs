/*
 * Runs the weekly tournament rewards panel: it lists the top leaders, shows the reward amount and
 * pays it out when the player collects. SetReward reads a "Type|Amount" string, setting the button
 * text, the currency icon and the stored amount and type. Collecting adds or subtracts coins or
 * hard currency, saves the account, clears the reward keys in PlayerPrefs and hides the panel.
 * When the hide tween ends, HandleOnClose destroys the panel and unloads its asset bundle. The
 * all-winners button opens a separate last-winners panel, but only while online.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SelneRa;
using JsonFx.Json;

public class UiTournamentRewards : GuiPanel
{
    public CGWidget _CollectBtn;
    public UISprite _CashIcon;
    public UISprite _CoinsIcon;

    public UIGrid _Grid;

	public UIButton _AllWinnersBtn;

    /// <summary>
    /// Parsed reward amount; it may be negative, in which case collecting removes currency.
    /// </summary>
    protected int mServerReward;

	public List<UiLeaderboardItem> _LeaderboardItems = new List<UiLeaderboardItem>();

	/// <summary>
	/// Reward type from SetReward; only "Coins" or "Cash" lead to a payout.
	/// </summary>
	protected string mRewardType = string.Empty;
    protected override void Awake()
    {
        base.Awake();

		UIEventListener.Get(_AllWinnersBtn.gameObject).onClickBegin += (GameObject go)=>
		{
			OnClickAllWinners();
		};

        UIEventListener.Get(_CollectBtn.gameObject).onClickBegin += (GameObject go) =>
        {
            OnClickCollectRewards();
		};

        OnTweenOutComplete += HandleOnClose;
    }

	private void OnClickAllWinners()
	{
		if(ConnectivityMonitor.pIsInternetAvailable)
		{
			// A new last-winners panel is created from resources on each click and placed under
			// the overlay root at unit scale and zero offset.
			GameObject go = Instantiate(ResourceManager.LoadFromResources<GameObject>("Panel - TournamentLastWinners"));
			go.transform.parent = GuiManager.Instance._OverlayPanels;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			
			LastWeeksWinnerPanel winnerPanel = go.GetComponent<LastWeeksWinnerPanel>();
			winnerPanel.Show(true);
			winnerPanel.ShowLeaderboard();
		}
		else
		{
			GuiManager.ShowNoInternetPopUp(null);
		}
	}

    protected override void OnShown()
    {
        base.OnShown();
        // Each preset row shows the leader at the same index, and rows beyond the end of
        // HomeLogic.pLeaders are hidden.
        if (_LeaderboardItems != null && _LeaderboardItems.Count > 0)
        {
            for (int i = 0; i < _LeaderboardItems.Count; i++)
            {
                if (HomeLogic.pLeaders.Count > i)
                {
                    _LeaderboardItems[i].gameObject.SetActive(true);
                    _LeaderboardItems[i].SetupItem(HomeLogic.pLeaders[i], true);
                }
                else
                {
                    _LeaderboardItems[i].gameObject.SetActive(false);
                }
            }
        }
		if(_Grid != null)
		{
			// Turning rows on or off changes the layout, so the grid is asked to lay itself out
			// again.
			_Grid.repositionNow = true;
		}
    }

    public void SetReward(string inVal)
    {
        if (!string.IsNullOrEmpty(inVal) && _CollectBtn != null)
        {
            // Expects "Type|Amount". For example, "Coins|250" puts "250" on the button, shows the
            // coins icon and sets the amount to 250.
            string[] results = inVal.Split('|');

            if (results != null && results.Length > 1)
            {
                _CollectBtn.SetText(results[1], true);
				mRewardType = results[0];

                if (results[0] == "Coins")
                {
                    if (_CoinsIcon != null)
                        _CoinsIcon.gameObject.SetActive(true);

                    if (_CashIcon != null)
                        _CashIcon.gameObject.SetActive(false);
                }
                else if (results[0] == "Cash")
                {
                    if (_CoinsIcon != null)
                        _CoinsIcon.gameObject.SetActive(false);

                    if (_CashIcon != null)
                        _CashIcon.gameObject.SetActive(true);
                    
                }

                try
                {
                    // If the amount does not parse, the error is logged and the earlier amount (0
                    // at first) is kept.
                    mServerReward = int.Parse(results[1]);
                }
                catch
                (Exception e)
                {
					CGDebug.LogError("Rewards Parsing Error : " + e, CGDebug.Mask.Tournament, CGDebug.Priority.High);
                }
            }
        }
    }

    public void HandleOnClose()
    {
		// Removes the handler before destroying the panel so the completed tween cannot call it
		// again.
		OnTweenOutComplete -= HandleOnClose;
        Destroy(gameObject);

        ResourceManager.Unload("pftournamentreward.unity3d/Panel - TournamentWeeklyRewards", false, true);
    }

	private void OnClickCollectRewards()
    {
		if(mRewardType == "Coins")
		{
			// A negative amount is subtracted as its absolute value; for example, -40 removes 40
			// crowns.
			if(mServerReward >= 0)
			{
				PlayerIOManager.UserData.AddCrowns(mServerReward);
			}
			else
			{
				PlayerIOManager.UserData.SubtractCrowns(-mServerReward);
			}

			CGDebug.LogException("Rewarded user with " + mServerReward + " Coins \nThis is an info, Used by AdminTool",CGDebug.Priority.High);
		}
		else if(mRewardType == "Cash")
		{
			if(mServerReward >= 0)
			{
				PlayerIOManager.UserData.AddHardCurrency(mServerReward);
			}
			else
			{
				PlayerIOManager.UserData.SubtractHardCurrency(-mServerReward);
			}

			CGDebug.LogException("Rewarded user with " + mServerReward + " Cash \nThis is an info, Used by AdminTool",CGDebug.Priority.High);
		}
		// The payout is saved, and the stored reward keys are removed, before the panel hides; the
		// hide tween then leads to HandleOnClose.
		AccountManager.Save();
        PlayerPrefs.DeleteKey("LeaderboardAwards");
        PlayerPrefs.DeleteKey("PlayerRankEntry");
        Hide(true);

	}
}
