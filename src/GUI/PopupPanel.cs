using System;
using UnityEngine;

/// <summary>
/// A message box. OK hides it and then runs the given action.
/// </summary>
public class PopupPanel : GuiPanel
{
	public UILabel _Message;
	public UIButton _OkButton;

	private PopupData mData;

	protected override void Awake()
	{
		base.Awake();
		UIEventListener.Get(_OkButton.gameObject).onClick += (go) => OnOk();
	}

	public void ShowPanel(string inMessage, bool inAnimate)
	{
		ShowPanel(inMessage, null, inAnimate);
	}

	public void ShowPanel(string inMessage, Action inOnOk, bool inAnimate)
	{
		PopupData data = new PopupData();
		data.message = inMessage;
		data.onOk = inOnOk;
		ShowPanel(data, inAnimate);
	}

	public void ShowPanel(PopupData inData, bool inAnimate)
	{
		mData = inData;
		// A key gives its localized text; text that is no key shows as given.
		_Message.text = Localization.Get(inData.message);
		_OkButton.gameObject.SetActive(inData.showOk);
		Show(inAnimate);
	}

	private void OnOk()
	{
		Hide(true);
		if(mData != null && mData.onOk != null)
			mData.onOk();
	}
}
