using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>Runs the host on a scene with the commands, one a line; returns what it printed,
	/// which must hold no exception.</summary>
	public static string Scene(int scene, string commands)
	{
		var output = new StringWriter();
		var saved = Console.Out;
		Console.SetOut(output);
		try { Host.Program.Run(scene, new StringReader(commands.Replace("; ", "\n"))); }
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
