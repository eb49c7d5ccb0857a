/// <summary>
/// The first-time tutorials run until they are marked complete (the "Tutorial" console command sets it).
/// </summary>
public class TutorialManager : Singleton<TutorialManager>
{
	public static bool _TutorialsComplete = false;

	public bool IsTutorialActive
	{
		get { return !_TutorialsComplete; }
	}
}
