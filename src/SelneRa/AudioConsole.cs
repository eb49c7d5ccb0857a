/*
 * Registers with the UI console under "audio"; a "settings" argument shows the assigned settings
 * panel, and every command reports success.
 */
using UnityEngine;
namespace SelneRa
{
	public class AudioConsole : BaseBehaviour, IConsole
	{
		public AudioSettingsPanel _Settings;
		private void Start()
		{
			UiConsole.Register("audio", this);
		}

		public void OnHelp()
		{
			UiConsole.WriteLine("Help from audio console");
		}

		public bool OnExecute(string[] args, string baseCommand)
		{
			if (args[0] == "settings" && _Settings != null)
			{
				_Settings.Show(true);
			}
			return true;
		}
	}
}
