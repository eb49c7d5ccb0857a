// Stand-in for the device's package list: not the device; the apps a run or test says are installed.
using System.Collections.Generic;

public static class InstalledApps
{
	public static HashSet<string> Packages = new HashSet<string>();

	public static bool IsInstalled(string bundleId)
	{
		return bundleId != null && Packages.Contains(bundleId);
	}
}
