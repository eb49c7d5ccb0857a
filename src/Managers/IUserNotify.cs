/// <summary>
/// A notice UserNotifyManager shows on launch and on focus returns.
/// </summary>
public interface IUserNotify
{
	void Load();
	bool CanShow();
	void Show();
	bool IsDone();
}
