namespace SelneRa
{
	/// <summary>A command set of the in-game console, registered under a name with UiConsole.</summary>
	public interface IConsole
	{
		void OnHelp();
		bool OnExecute(string[] args, string baseCommand);
	}
}
