/// <summary>
/// The career map. Entering shows the map; it stays up under the screens opened from it until
/// HideUI.
/// </summary>
public class CareerMapLogic : StateBase
{
	public CareerMapPanel _MapPanel;

	protected override void Init()
	{
		base.Init();
		if(_MapPanel != null && !_MapPanel.isShown)
			_MapPanel.Show(true);
	}

	public void HideUI()
	{
		if(_MapPanel != null)
			_MapPanel.Hide(false);
	}
}
