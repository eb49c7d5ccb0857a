/*
 * Switches the bar's parts from a static style list. SetStyles stores the list, and the live
 * instance applies it at once, or at its own Awake if it wakes later.
 */
using UnityEngine;

/// <summary>
/// The bar over every screen. SetStyles turns every part on, then off each one a style names
/// (Off hides the whole bar).
/// </summary>
public class GlobalPanel : GuiPanel
{
	public enum Style
	{
		Off,
		CloseOff,
		SignInOff,
		SettingsOff,
		BackgroundOff,
		LinkButtonsDisabled,
		QuestOff,
		TopBarOff,
		EnergyButtonOff
	}

	public GameObject _Close;
	public GameObject _SignIn;
	public GameObject _Settings;
	public GameObject _Background;
	public GameObject _LinkButtons;
	public GameObject _Quest;
	public GameObject _TopBar;
	public GameObject _EnergyButton;

	private static GlobalPanel mInstance;
	/// <summary>
	/// Empty, so every part is on until SetStyles runs.
	/// </summary>
	private static Style[] mStyles = new Style[0];

	protected override void Awake()
	{
		base.Awake();
		mInstance = this;
		ApplyStyles();
	}

	public static void SetStyles(Style[] inStyles)
	{
		mStyles = inStyles;
		if(mInstance != null)
			mInstance.ApplyStyles();
	}

	private void ApplyStyles()
	{
		// Index matches each Style value: slot 0 is the null for Off, so SettingsOff (3) turns off
		// _Settings.
		GameObject[] parts = { null, _Close, _SignIn, _Settings, _Background, _LinkButtons, _Quest, _TopBar, _EnergyButton };
		bool[] on = new bool[parts.Length];
		for(int i = 0; i < on.Length; i++)
			on[i] = true;
		foreach(Style style in mStyles)
			on[(int)style] = false;
		// Starts at 1 because slot 0 has no part.
		for(int i = 1; i < parts.Length; i++)
		{
			if(parts[i] != null)
				parts[i].SetActive(on[i]);
		}
		// Off in the list hides the whole bar; otherwise it shows without a fade.
		if(on[(int)Style.Off])
			Show(false);
		else
			Hide(false);
	}
}
