using UnityEngine;

/// <summary>
/// All of last week's tournament winners, one row a leader. Close destroys it.
/// </summary>
public class LastWeeksWinnerPanel : GuiPanel
{
	public UiLeaderboardItem _Template;
	public UIGrid _Grid;

	protected override void Awake()
	{
		base.Awake();
		if(_BackButton != null)
			UIEventListener.Get(_BackButton.gameObject).onClick += (go) => Hide(true);
		OnTweenOutComplete += () => Destroy(gameObject);
	}

	public void ShowLeaderboard()
	{
		if(HomeLogic.pLeaders == null)
			return;
		foreach(LBEntry leader in HomeLogic.pLeaders)
		{
			GameObject row = NGUITools.AddChild(_Grid.gameObject, _Template.gameObject);
			row.SetActive(true);
			row.GetComponent<UiLeaderboardItem>().SetupItem(leader, true);
		}
		_Grid.repositionNow = true;
	}
}
