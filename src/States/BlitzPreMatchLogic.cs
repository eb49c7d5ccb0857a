/// <summary>
/// The tournament lobby: entering shows the tournament screen, leaving hides it; its Play starts a
/// round, its Back goes to the career map. Keeps the player's leaderboard entry.
/// </summary>
public class BlitzPreMatchLogic : StateBase
{
	public UiTournament _TournamentPanel;

	public LBEntry pPlayerEntry { get; set; }

	/// <summary>The player's rank, -1 when unranked.</summary>
	public int pPlayerRank
	{
		get { return pPlayerEntry != null ? pPlayerEntry.rank : -1; }
	}

	protected override void OnAwake()
	{
		UIEventListener.Get(_TournamentPanel._PlayButton.gameObject).onClick += (go) => fsm.ChangeState(States.Blitz);
		UIEventListener.Get(_TournamentPanel._BackButton.gameObject).onClick += (go) => fsm.ChangeState(States.CareerMap);
	}

	protected override void Init()
	{
		base.Init();
		_TournamentPanel.Show(true);
	}

	protected override void DeInit()
	{
		base.DeInit();
		_TournamentPanel.Hide(true);
	}
}
