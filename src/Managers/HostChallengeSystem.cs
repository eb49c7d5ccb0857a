using UnityEngine;

/// <summary>
/// Keeps the host's challenge to the player in PlayerPrefs.
/// </summary>
public static class HostChallengeSystem
{
	private const string HOST_CHALLENGE_KEY = "HostChallenge";

	// Null when the host has not challenged the player.
	public static CGChallengeData GetHostChallenge()
	{
		string json = PlayerPrefs.GetString(HOST_CHALLENGE_KEY, string.Empty);
		return string.IsNullOrEmpty(json) ? null : JSONDeserializer.Get<CGChallengeData>(json);
	}

	public static void SetHostChallenge(CGChallengeData inChallenge)
	{
		PlayerPrefs.SetString(HOST_CHALLENGE_KEY, JSONDeserializer.Set(inChallenge));
		PlayerPrefs.Save();
	}
}
