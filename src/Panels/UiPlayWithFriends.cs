using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The play-with-friends screen with its Inbox (challenges) and Friends tabs. Back closes it and
/// raises OnClosingUI.
/// </summary>
public class UiPlayWithFriends : GuiPanel
{
	public GameObject _InboxTab;
	public GameObject _FriendsTab;

	public static event Action OnClosingUI;

	private static UiPlayWithFriends mInstance;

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
		if(mInstance == null)
			mInstance = FindObjectOfType<UiPlayWithFriends>();
		mInstance._InboxTab.SetActive(inTab == "Inbox");
		mInstance._FriendsTab.SetActive(inTab == "Friends");
		mInstance.Show(true);
	}

	private void OnClose()
	{
		Hide(true);
		if(OnClosingUI != null)
			OnClosingUI();
	}
}
