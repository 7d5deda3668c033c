// The start: the engine player's part. It registers the level builders with the engine stand-in,
// loads level 0 and runs the frame loop, one typed command a line, until Application.Quit or the
// end of input. Each command runs at least one frame.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Start();
		string line;
		while (!EnginePlayer.quitRequested && (line = Console.ReadLine()) != null)
			Execute(line);
		return 0;
	}

	public static void Start()
	{
		Levels.Register();
		Application.LoadLevel(0);
		EnginePlayer.Frame();
	}

	public static void Execute(string line)
	{
		line = line.Trim();
		int space = line.IndexOf(' ');
		string verb = (space < 0) ? line : line.Substring(0, space);
		string arg = (space < 0) ? "" : line.Substring(space + 1).Trim();
		switch (verb)
		{
			// Names the scripts compare with a leading space (" GUI State Attack") are typed without it.
			case "click":
				if (!EnginePlayer.Click(arg) && !EnginePlayer.Click(" " + arg))
					Debug.Log("nothing to click named " + arg);
				break;
			case "hover":
				if (!EnginePlayer.Hover(arg) && !EnginePlayer.Hover(" " + arg))
					Debug.Log("nothing to hover named " + arg);
				break;
			case "press":
				EnginePlayer.PressButton(arg);
				break;
			case "key":
				KeyCode key;
				if (Enum.TryParse(arg, out key))
					EnginePlayer.PressKey(key);
				else
					Debug.Log("no key named " + arg);
				break;
			// The mouse wheel turned by an amount for a frame.
			case "wheel":
				float turned;
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out turned))
					EnginePlayer.MoveAxis("Mouse ScrollWheel", turned);
				else
					Debug.Log("wheel takes an amount");
				break;
			// The mouse moved by an amount with a button held, for a frame: "drag Pan Hold 1 -0.5".
			case "drag":
				string[] words = arg.Split(' ');
				float dx, dy;
				if (words.Length > 2 && float.TryParse(words[words.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out dx) && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
				{
					EnginePlayer.PressButton(string.Join(" ", words, 0, words.Length - 2));
					EnginePlayer.MoveAxis("Mouse Horizontal", dx);
					EnginePlayer.MoveAxis("Mouse Vertical", dy);
				}
				else
					Debug.Log("drag takes a button and two amounts");
				break;
			case "wait":
				float seconds;
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					EnginePlayer.Wait(seconds);
					return;
				}
				Debug.Log("wait takes seconds");
				break;
			case "look":
				foreach (string shown in EnginePlayer.Look())
					Console.WriteLine(shown);
				break;
			case "quit":
				Application.Quit();
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: click NAME, hover NAME, press BUTTON, key KEYCODE, wheel AMOUNT, drag BUTTON DX DY, wait SECONDS, look, quit");
				break;
		}
		EnginePlayer.Frame();
	}
}
