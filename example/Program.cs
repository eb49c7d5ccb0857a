using System;
using UnityEngine;
using SelneRa;

/// <summary>
/// Starts the game the way the engine would: loads the main scene, enters the state named on the
/// command line (CareerMap when none) and runs frames, reading the player's input line by line:
/// click NAME, key NAME, slide NAME VALUE, focus off|on, wait SECONDS; any other line is typed into the debug console.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		States start = args.Length > 0 ? (States)Enum.Parse(typeof(States), args[0], true) : States.CareerMap;
		GameScene scene = GameScene.Load(start);
		// The first frame enters the state; the second starts what it showed.
		EngineHost.Frame();
		EngineHost.Frame();
		string line;
		while((line = Console.ReadLine()) != null)
			Input(line.Trim());
		EngineHost.Frame();
		Console.WriteLine("state: " + scene.pStateMachine.pCurrentState.pState + ", match: " + StageManager.currentMatch);
		return 0;
	}

	public static void Input(string inLine)
	{
		string[] words = inLine.Split(new char[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : string.Empty;
		switch(words[0])
		{
		case "click":
			EngineHost.Click(arg);
			break;
		case "key":
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
			break;
		case "slide":
			int at = arg.LastIndexOf(' ');
			GameObject row = GameObject.Find(arg.Substring(0, at));
			if (row == null)
			{
				Console.WriteLine("no slider shown: " + arg.Substring(0, at));
				break;
			}
			row.GetComponent<UISlider>().value = float.Parse(arg.Substring(at + 1), System.Globalization.CultureInfo.InvariantCulture);
			Console.WriteLine(row.name + ": " + row.transform.Find("Percentage").GetComponent<UILabel>().text);
			break;
		case "focus":
			EngineHost.Broadcast("OnApplicationFocus", arg == "on");
			break;
		case "wait":
			EngineHost.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
			return;
		case "":
			break;
		default:
			UiConsole.Execute(inLine);
			break;
		}
		EngineHost.Frame();
	}
}
