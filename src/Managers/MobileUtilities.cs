/// <summary>
/// Asks InstalledApps whether an app with that bundle identifier is installed.
/// </summary>
public static class MobileUtilities
{
	public static bool IsAppInstalled(string inBundleIdentifier)
	{
		return InstalledApps.IsInstalled(inBundleIdentifier);
	}
}
