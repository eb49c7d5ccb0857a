using System;
using UnityEngine;

/// <summary>
/// The GUI root: parents for state and overlay panels, the popup, and the stall (input blocker),
/// transition and no-internet panels.
/// </summary>
public class GuiManager : Singleton<GuiManager>
{
	public Transform _StatePanels;
	public Transform _OverlayPanels;
	public PopupPanel popupPanel;
	public PopupPanel _NoInternetPopup;
	public GuiPanel _StallPanel;
	public GuiPanel _TransitionPanel;

	private float mStallTimeLeft;

	void Awake()
	{
		RegisterSingleton(this);
	}

	void Update()
	{
		if(mStallTimeLeft > 0f)
		{
			mStallTimeLeft -= Time.deltaTime;
			if(mStallTimeLeft <= 0f)
				_StallPanel.Hide(false);
		}
	}

	/// <summary>Shows or hides the blocker; with a time-out above 0 it hides itself after that many seconds.</summary>
	public static void SetStallPanelActive(bool inActive, bool inAnimate = true, float inTimeOut = 0f)
	{
		GuiManager gui = Instance;
		gui.mStallTimeLeft = inActive ? inTimeOut : 0f;
		if(inActive)
			gui._StallPanel.Show(inAnimate);
		else
			gui._StallPanel.Hide(inAnimate);
	}

	public static void HideTransitionPanel()
	{
		Instance._TransitionPanel.Hide(true);
	}

	public static void ShowNoInternetPopUp(Action inOnOk = null)
	{
		Instance._NoInternetPopup.ShowPanel("no_internet", inOnOk, true);
	}
}
