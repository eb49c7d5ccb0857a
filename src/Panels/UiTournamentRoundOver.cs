using UnityEngine;

/// <summary>
/// Shown when a tournament round ends: whether the player's rank improved. Continue leaves the
/// round.
/// </summary>
public class UiTournamentRoundOver : GuiPanel
{
	public GameObject _RankImproved;
	public GameObject _RankNotImproved;

	protected override void Awake()
	{
		base.Awake();
		if(_BackButton != null)
			UIEventListener.Get(_BackButton.gameObject).onClick += (go) => OnContinue();
	}

	public void ShowRoundOver(bool inImproved)
	{
		// The panel is kept between rounds, so a later round shows it again here.
		if(!isShown)
			Show(true);
		_RankImproved.SetActive(inImproved);
		_RankNotImproved.SetActive(!inImproved);
	}

	private void OnContinue()
	{
		Hide(true);
		if(BlitzLogic.Instance != null)
			BlitzLogic.Instance.HandleExitGame();
	}
}
