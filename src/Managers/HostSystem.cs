/*
 * Creates a new pending host challenge that expires _ChallengeHours after ServerTime's current
 * time, and stores it through HostChallengeSystem, unless a stored one is still open.
 */
using System;
using SelneRa;

/// <summary>
/// The game host: challenges the player when no host challenge is running.
/// </summary>
public class HostSystem : Singleton<HostSystem>
{
	public string _HostName = "Host";
	public float _ChallengeHours = 24f;

	public void InitiateHostChallenge()
	{
		CGChallengeData current = HostChallengeSystem.GetHostChallenge();
		// Only an open challenge, neither expired nor complete, blocks a new one.
		if (current != null && !current.HasExpired() && !current.IsComplete())
			return;

		CGChallengeData challenge = new CGChallengeData();
		challenge.ChallengeID = "host_" + Guid.NewGuid().ToString("N");
		challenge.Challenger = "host";
		challenge.ChallengerName = _HostName;
		challenge.State = CGChallengeData.ChallengeState.Pending;
		challenge.ChallengeExpiryTime = ServerTime.pCurrentTime.AddHours(_ChallengeHours);
		HostChallengeSystem.SetHostChallenge(challenge);
	}
}
