using System;
using SelneRa;

/// <summary>
/// A challenge record as the server sends it (JSON), or the host's own challenge.
/// </summary>
public class CGChallengeData
{
	public enum ChallengeState
	{
		Pending,
		Accepted,
		Rejected,
		Completed
	}

	public string ChallengeID;
	public string Challenger;
	public string ChallengerName;
	public ChallengeState State;
	public DateTime ChallengeExpiryTime;
	// When an accepted challenge's result is due.
	public DateTime ChallengeCompletionTime;

	public bool HasExpired()
	{
		return ChallengeExpiryTime < ServerTime.pCurrentTime;
	}

	public bool IsComplete()
	{
		return State == ChallengeState.Completed;
	}
}
