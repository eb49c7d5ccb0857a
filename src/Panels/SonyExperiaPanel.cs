using UnityEngine;
using SelneRa;

/// <summary>
/// The Xperia reward: shows the won item's silhouette; Claim awards it (stored under
/// UserNotifySonyExperiaReward.AwardedKey) and closes.
/// </summary>
public class SonyExperiaPanel : GuiPanel
{
	public UITexture _Silhouette;
	public UIButton _ClaimButton;

	protected override void Awake()
	{
		base.Awake();
		UIEventListener.Get(_ClaimButton.gameObject).onClick += (go) => OnClaim();
		OnTweenOutComplete += () => Destroy(gameObject);
	}

	public void ShowItemWon(string inSilhouette)
	{
		Show(true);
		ResourceManager.LoadRaw(inSilhouette, OnSilhouetteLoaded);
	}

	private void OnSilhouetteLoaded(ResourceEvent inEvent, string inURL, object inObject, object inUserData)
	{
		if(inEvent == ResourceEvent.COMPLETE && inObject is Texture)
			_Silhouette.mainTexture = (Texture)inObject;
	}

	private void OnClaim()
	{
		PlayerPrefs.SetInt(UserNotifySonyExperiaReward.AwardedKey, 1);
		PlayerPrefs.Save();
		Hide(true);
	}
}
