/// <summary>
/// The running quest of a round (QuestShoot, QuestTimer); QuestManager accepts it and ticks it.
/// </summary>
public class Quest
{
	protected RoundData mCurrentQuest;

	public virtual void OnAccepted(RoundData inQuest)
	{
		mCurrentQuest = inQuest;
	}

	public virtual void Clear()
	{
		mCurrentQuest = null;
	}

	public virtual void OnUpdate()
	{
	}

	/// <summary>
	/// A timer collectible was hit: inValue seconds to add (negative takes time away).
	/// </summary>
	public virtual void OnTimerCollected(int inValue, bool inCollected, bool inWarning)
	{
	}
}
