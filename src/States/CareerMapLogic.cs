/// <summary>
/// The career map. Entering shows the map and asks PWFLogic for friends' challenges (new ones
/// show in the map's alert); it stays up under the screens opened from it until HideUI.
/// </summary>
public class CareerMapLogic : StateBase
{
	public CareerMapPanel _MapPanel;

	protected override void Init()
	{
		base.Init();
		if(_MapPanel != null && !_MapPanel.isShown)
			_MapPanel.Show(true);
		fsm.GetComponentInChildren<PWFLogic>().GetChallenges(null, _MapPanel);
	}

	public void HideUI()
	{
		if(_MapPanel != null)
			_MapPanel.Hide(false);
	}
}
