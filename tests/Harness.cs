// Drives the start's levels through the engine stand-in as the start does: a fresh engine and
// Messenger table, level 0, then typed commands.
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Harness
{
	public static void Boot()
	{
		MessengerInternal.eventTable.Clear();
		EnginePlayer.Reset();
		Program.Start();
	}

	// Quick start from the title, then the wait until the first turn takes input.
	public static void ToBoard()
	{
		Boot();
		Run("click start", "wait 5");
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Execute(line);
	}

	public static bool Logged(string part)
	{
		return EnginePlayer.log.Any(line => line.Contains(part));
	}

	public static string Shown(string name)
	{
		return EnginePlayer.Look().FirstOrDefault(line => line.StartsWith(name + " "));
	}
}
