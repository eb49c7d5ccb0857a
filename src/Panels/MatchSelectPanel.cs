/*
 * Shows one button per entry of StageManager.CurrentStageMatchInfo, read each time the panel is
 * shown, and turns a button click into that match's id. Refresh runs on show and whenever social
 * info arrives, so the two may come in either order; slot i shows match i and unused buttons are
 * hidden.
 */
using System;
using UnityEngine;

/// <summary>
/// The match picker of a stage: one button a match of StageManager.CurrentStageMatchInfo showing
/// its number (and the friends stuck there); a match's button raises
/// OnMatchButtonPressed(matchID), back raises OnBackButtonPressed.
/// </summary>
public class MatchSelectPanel : GuiPanel
{
	public CGWidget[] _MatchButtons;

	public event Action<int> OnMatchButtonPressed;
	public event Action OnBackButtonPressed;

	private MatchInfo[] mMatches;
	private MatchSocialInfo[] mMatchSocialInfo;

	void Start()
	{
		for(int i = 0; i < _MatchButtons.Length; i++)
		{
			// Copied for each pass so every handler keeps its own slot, not the final i.
			int slot = i;
			UIEventListener.Get(_MatchButtons[i].gameObject).onClick += (go) => OnMatchClicked(slot);
		}
		if(_BackButton != null)
		{
			UIEventListener.Get(_BackButton.gameObject).onClick += (go) =>
			{
				if(OnBackButtonPressed != null)
					OnBackButtonPressed();
			};
		}
	}

	protected override void OnShown()
	{
		base.OnShown();
		mMatches = StageManager.CurrentStageMatchInfo;
		Refresh();
	}

	public void SetMatchSocialInfoArray(MatchSocialInfo[] inMatchSocialInfo)
	{
		mMatchSocialInfo = inMatchSocialInfo;
		Refresh();
	}

	private void Refresh()
	{
		for(int i = 0; i < _MatchButtons.Length; i++)
		{
			bool used = mMatches != null && i < mMatches.Length;
			_MatchButtons[i].gameObject.SetActive(used);
			if(!used)
				continue;
			// Match ids start at 0, so match 0 is labelled 1; with two friends stuck there it
			// reads "1 (2)".
			string text = (mMatches[i].matchID + 1).ToString();
			if(mMatchSocialInfo != null)
			{
				foreach(MatchSocialInfo social in mMatchSocialInfo)
				{
					if(social.matchId == mMatches[i].matchID && social.numFriendsStuckHere > 0)
						text += " (" + social.numFriendsStuckHere + ")";
				}
			}
			_MatchButtons[i].SetText(text);
		}
	}

	private void OnMatchClicked(int inSlot)
	{
		// A slot past the current match list raises nothing.
		if(mMatches == null || inSlot >= mMatches.Length)
			return;
		if(OnMatchButtonPressed != null)
			OnMatchButtonPressed(mMatches[inSlot].matchID);
	}
}
