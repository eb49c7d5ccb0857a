/*
 * Rebuilds a list of challenge rows each time the static ShowUI opens the screen. ShowUI reaches
 * the panel through the instance stored in Awake. Tabs are switched by exact string comparison, so
 * any other value hides both tabs. Back hides the panel and raises a static close event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The play-with-friends screen with its Inbox (challenges, a row each naming its sender) and
/// Friends tabs. Back closes it and raises OnClosingUI.
/// </summary>
public class UiPlayWithFriends : GuiPanel
{
	public GameObject _InboxTab;
	public GameObject _FriendsTab;
	public UIGrid _InboxGrid;
	public GameObject _ChallengeTemplate;

	public static event Action OnClosingUI;

	private static UiPlayWithFriends mInstance;
	private List<GameObject> mRows = new List<GameObject>();

	protected override void Awake()
	{
		base.Awake();
		mInstance = this;
	}

	void Start()
	{
		if(_BackButton != null)
			UIEventListener.Get(_BackButton.gameObject).onClick += (go) => OnClose();
	}

	/// <summary>Opens the screen on the named tab ("Inbox" or "Friends").</summary>
	public static void ShowUI(string inTab, List<CGChallengeData> inChallenges)
	{
		// Covers a call made before this panel's Awake has run.
		if(mInstance == null)
			mInstance = FindObjectOfType<UiPlayWithFriends>();
		mInstance._InboxTab.SetActive(inTab == "Inbox");
		mInstance._FriendsTab.SetActive(inTab == "Friends");
		mInstance.Show(true);
		mInstance.ListChallenges(inChallenges);
		SelneRa.CGDebug.Log("Play with friends: " + inTab + ", " + mInstance.mRows.Count + " challenges", SelneRa.CGDebug.Mask.Friends);
	}

	private void ListChallenges(List<CGChallengeData> inChallenges)
	{
		// Old rows are deactivated as well as destroyed, because Destroy only takes effect at the
		// end of the frame.
		foreach(GameObject old in mRows)
		{
			old.SetActive(false);
			Destroy(old);
		}
		mRows.Clear();
		// A null list leaves the inbox empty.
		if(inChallenges == null)
			return;
		foreach(CGChallengeData challenge in inChallenges)
		{
			GameObject row = NGUITools.AddChild(_InboxGrid.gameObject, _ChallengeTemplate);
			row.SetActive(true);
			row.GetComponentInChildren<UILabel>().text = challenge.ChallengerName;
			mRows.Add(row);
		}
		// Asks the grid to lay out the new rows on its next update.
		_InboxGrid.repositionNow = true;
	}

	private void OnClose()
	{
		Hide(true);
		if(OnClosingUI != null)
			OnClosingUI();
	}
}
