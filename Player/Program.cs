// The host's part: starts the game and plays it from standard input, printing the screen after each command.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	private const string Commands = "commands: tap NAME, back, wait SECONDS, pause, resume, quit";

	public static void Main()
	{
		Scene.Build();
		// The game is run for two seconds before the first print, and again after each handled
		// command. Every command the switch handles ends in that run followed by a fresh print of
		// the screen.
		Host.Run(2f);
		Console.Write(Display.Print());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Split with a count of 2 keeps everything after the first space as one argument. So
			// "tap StartScreen/PlayButton" passes the whole path, which Display.Tap matches
			// against the end of each object's path.
			string[] words = line.Trim().Split(' ', 2);
			switch (words[0])
			{
				case "tap":
					if (words.Length < 2 || !Display.Tap(words[1])) Console.WriteLine("(nothing to tap by that name)");
					break;
				case "back":
					Host.Back();
					break;
				case "wait":
					// The number is parsed with the invariant culture, so "1.5" works but "1,5"
					// does not. A wait that fails to parse runs nothing here, yet still falls
					// through to the usual two-second run and print.
					if (words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Host.Run(seconds);
					break;
				case "pause":
					Host.Pause(true);
					break;
				case "resume":
					Host.Pause(false);
					break;
				case "quit":
					return;
				default:
					Console.WriteLine(Commands);
					// Unknown words and empty lines come here. The continue skips the run and
					// print after the switch, so only the command list is written.
					continue;
			}
			Host.Run(2f);
			Console.Write(Display.Print());
		}
	}
}
