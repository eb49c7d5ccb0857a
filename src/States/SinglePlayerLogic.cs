/// <summary>
/// A career match: entering starts StageManager's current match, leaving ends it.
/// </summary>
public class SinglePlayerLogic : StateBase
{
	public MatchLogic match;

	protected override void Init()
	{
		base.Init();
		if(match != null)
			match.Initialize(StageManager.GetMatch());
	}

	protected override void DeInit()
	{
		base.DeInit();
		if(match != null)
			match.DeInitialize();
	}
}
