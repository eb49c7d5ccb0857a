using System;
using System.Collections.Generic;
using UnityEngine;

namespace SelneRa
{
	/// <summary>
	/// The in-game debug console. A typed line "name arg..." runs the console registered under that name
	/// (its help when it answers false); "help" shows every console's help.
	/// </summary>
	public static class UiConsole
	{
		static Dictionary<string, IConsole> mConsoles = new Dictionary<string, IConsole>(StringComparer.OrdinalIgnoreCase);
		static List<string> mLines = new List<string>();

		/// <summary>The console's output lines.</summary>
		public static List<string> pLines { get { return mLines; } }

		public static void Register(string inName, IConsole inConsole)
		{
			mConsoles[inName] = inConsole;
		}

		public static void WriteLine(string inLine)
		{
			mLines.Add(inLine);
			Debug.Log("Console: " + inLine);
		}

		public static void Execute(string inLine)
		{
			string[] words = (inLine ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			if (words[0].Equals("help", StringComparison.OrdinalIgnoreCase))
			{
				foreach (KeyValuePair<string, IConsole> entry in mConsoles)
				{
					WriteLine(entry.Key + ":");
					entry.Value.OnHelp();
				}
				return;
			}
			IConsole console;
			if (!mConsoles.TryGetValue(words[0], out console))
			{
				WriteLine("Unknown command: " + words[0] + " (type help)");
				return;
			}
			string[] args = new string[words.Length - 1];
			Array.Copy(words, 1, args, 0, args.Length);
			try
			{
				if (!console.OnExecute(args, words[0]))
					console.OnHelp();
			}
			catch (Exception e)
			{
				WriteLine(words[0] + ": " + e.Message);
			}
		}
	}
}
