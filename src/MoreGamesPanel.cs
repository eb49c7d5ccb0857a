/*
 * Shows a promotional panel for another game. SetUpGame fills the labels from a MoreGamesItem and
 * starts loading its image, and the panel appears only after that load completes or fails. The
 * back and install buttons both close it through Hide, and OnHideUI, run on tween-out completion,
 * removes the exclusive registration, destroys the object and raises OnMoreGamesPanelClosed.
 */
using UnityEngine;
using System;
using SelneRa;

public class MoreGamesPanel : GuiPanel
{
	public UILabel _NameLabel;
	public UILabel _TitleLabel;
	public CGWidget _InstallBtn;
	public UILabel _Description;
	public GameObject _LoadingCursor;
	public UITexture _Texture;

	/// <summary>
	/// Set true in Awake, so other code can tell that a panel instance has been created.
	/// </summary>
	public static bool _IsMoreGamesShowing = false;

	public static event Action OnMoreGamesPanelClosed;
	
	protected override void Awake()
	{
		base.Awake();
		_IsMoreGamesShowing = true;
	}
	
	void Start()
	{
		if(_BackButton != null)
		{
			UIEventListener.Get(_BackButton.gameObject).onClickBegin += (go)=>{
				OnClose();
			};
		}
		
		if(_InstallBtn != null)
		{
			_InstallBtn.SetText(Localization.Get("install"));
			UIEventListener.Get(_InstallBtn.gameObject).onClickBegin += (go)=>{OnInstallClicked();};
		}

		GuiManager.SetStallPanelActive(false, false);
		OnTweenOutComplete += OnHideUI;
	}
	
	public void SetUpGame(MoreGamesItem inGameData)
	{		
		if (inGameData != null)
		{
			if (_NameLabel != null)
			{
				_NameLabel.text = inGameData.Name;
			}

			if (_TitleLabel != null)
			{
				_TitleLabel.text = Localization.Get("moregame_title");
			}
			
			if (_Description != null)
			{
				_Description.text = inGameData.Description;
			}
			
			// The panel stays hidden until this callback runs, so a null inGameData leaves it
			// hidden.
			ResourceManager.LoadRaw(inGameData.AssetURL, OnGameImageLoaded);
		}
	}
	
	void OnGameImageLoaded(ResourceEvent inEvent, string inURL, object inObject, object inUserData)
	{
		// ERROR still shows the panel, just without a texture.
		if (inEvent == ResourceEvent.COMPLETE || inEvent == ResourceEvent.ERROR)
		{
			if (inObject != null && inObject is UnityEngine.Texture)
			{				
				_Texture.mainTexture = (inObject as UnityEngine.Texture);
			}
				
			GuiManager.SetStallPanelActive(false);
			Show(true);
		}
	}
	
	void OnHideUI()
	{
		// The handler is detached before Destroy, so it runs once for each panel.
		OnTweenOutComplete -= OnHideUI;
		CGUI.RemoveExclusive(this);
		Destroy(gameObject);

		if (OnMoreGamesPanelClosed != null)
		{
			OnMoreGamesPanelClosed();
		}
	}
	
	void OnClose()
	{
		Hide(true);
	}
	
	void OnInstallClicked()
	{
		if (!ConnectivityMonitor.pIsInternetAvailable)
		{
			GuiManager.ShowNoInternetPopUp();
			return;
		}

		if (MoreGamesManager.Instance != null && MoreGamesManager.Instance.pMoreGamesItem != null)
		{
			// The store link comes from the manager's current item, not from the item passed to
			// SetUpGame.
			Application.OpenURL(MoreGamesManager.Instance.pMoreGamesItem.StoreLink);
		}

		OnClose();
	}
}
