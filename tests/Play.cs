using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>Runs the host on a scene with the commands, one a line (or split by "; "); returns
	/// what it printed.</summary>
	public static string Scene(int scene, string commands) =>
		Capture(() => Host.Program.Run(scene, new StringReader(commands.Replace("; ", "\n"))));

	/// <summary>More commands in the scene that runs.</summary>
	public static string Commands(string commands) => Capture(() =>
	{
		foreach (var line in commands.Split("; ")) Host.Program.Command(line);
	});

	/// <summary>What the game printed while it ran, which must hold no exception.</summary>
	public static string Capture(Action run)
	{
		var output = new StringWriter();
		var saved = Console.Out;
		Console.SetOut(output);
		try { run(); }
		finally { Console.SetOut(saved); }
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	/// <summary>Builds objects as a loaded scene holds them, then lets the engine run them.</summary>
	public static void Build(Action build)
	{
		Engine.Reset();
		Engine.Load(build);
	}
}
