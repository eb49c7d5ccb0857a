using System.Collections.Generic;

/// <summary>
/// Holds the reward packages (_RewardPackages) and finds them by name.
/// </summary>
public class RewardManager : Singleton<RewardManager>
{
	public List<RewardPackage> _RewardPackages = new List<RewardPackage>();

	void Awake()
	{
		RegisterSingleton(this);
	}

	/// <summary>
	/// Null, with a warning, for an unknown name.
	/// </summary>
	public RewardPackage LookupReward(string inName)
	{
		foreach (RewardPackage package in _RewardPackages)
		{
			if (package != null && package._Name == inName)
				return package;
		}
		SelneRa.CGDebug.LogWarning("No reward package named " + inName);
		return null;
	}
}
