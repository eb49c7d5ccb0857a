/*
 * Shows the weekly tournament reward panel once leaders are loaded and either the HomeLogic flag
 * or a stored LeaderboardAwards key asks for it. Show raises mShowingTournamentReward and loads
 * the panel bundle behind a stall panel. On success the callback places the panel and removes the
 * stall. It then clears the HomeLogic flag and ties the panel's tween-out to clearing the showing
 * flag. IsDone waits on that flag and on no exclusive GuiPanel being open.
 */
using SelneRa;
using System;
using UnityEngine;

public class UserNotifyTournamentRewards : UserNotify
{

    private bool mShowingTournamentReward = false;
    
    public override bool IsReady()
    {
        return (HomeLogic.pLeaders != null && HomeLogic.pLeaders.Count > 0);
    }

    public override bool CanShow()
    {
        // The leaders check repeats IsReady. Either reward source, the flag or the stored key, is
        // enough.
        return IsReady() && (HomeLogic.pShowTournamentReward || PlayerPrefs.HasKey("LeaderboardAwards")) && HomeLogic.pLeaders != null && HomeLogic.pLeaders.Count > 0;
    }

    public override void Show()
    {
        if (CanShow())
        {
            mShowingTournamentReward = true;
            ShowTournamentReward();
        }
        else
        {
            mShowingTournamentReward = false;
        }
    }

    public override bool IsDone()
    {
        return !mShowingTournamentReward && GuiPanel._ExclusiveCount == 0;
    }

    private void ShowTournamentReward()
    {
        // The stall stays on while the bundle loads. Both the success and error branches of the
        // callback turn it off.
        GuiManager.SetStallPanelActive(true, false, 25);
        ResourceManager.Load("pftournamentreward.unity3d/Panel - TournamentWeeklyRewards", OnRewardPanelLoaded);
    }

    private void OnRewardPanelLoaded(ResourceEvent inEvent, string inUrl, object inObject, object inData)
    {
        if (inEvent.Equals(ResourceEvent.COMPLETE))
        {
            GameObject panel = GameObject.Instantiate((GameObject)inObject);
            panel.transform.parent = Singleton<GuiManager>.Instance._StatePanels;
            panel.transform.localPosition = Vector3.zero;
            panel.transform.localScale = Vector3.one;

            panel.GetComponent<GuiPanel>().Show(true);
            GuiManager.SetStallPanelActive(false);
            // Once cleared, a later CanShow passes only while the LeaderboardAwards key is still
            // stored.
            HomeLogic.pShowTournamentReward = false;

            panel.GetComponent<UiTournamentRewards>().OnTweenOutComplete += () =>
            {
                mShowingTournamentReward = false;
            };

            // With only the HomeLogic flag set, the panel is shown through GuiPanel.Show without
            // SetReward being called.
            if (PlayerPrefs.HasKey("LeaderboardAwards"))
            {
                string poolString = PlayerPrefs.GetString("LeaderboardAwards");

                panel.GetComponent<UiTournamentRewards>().SetReward(poolString);
                panel.GetComponent<UiTournamentRewards>().Show(true);
            }

        }
        else if (inEvent.Equals(ResourceEvent.ERROR))
        {
            // Clearing the flag on a load error lets IsDone become true, so the flow does not wait
            // on a panel that never appeared.
            mShowingTournamentReward = false;
            GuiManager.SetStallPanelActive(false);
        }
    }
}
