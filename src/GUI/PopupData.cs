using System;

/// <summary>What a popup shows: a message (a localization key or text), whether it has OK, and what OK does.</summary>
public class PopupData
{
	public string message;
	public bool showOk = true;
	public Action onOk;
}
