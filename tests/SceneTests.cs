/*
 * End-to-end tests that run a whole scene through the host with Play.Scene. Each feeds a script of
 * commands (wait, click, press, move, release, show), then searches the printed output. Show lines
 * give an object's active flag, position and other state, and a LoadScene line marks the move to
 * the next scene. Play.Commands continues the running scene, and FireDialogue steps the engine
 * frame by frame itself to watch the typed dialogue.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
	/// <summary>
	/// Counts whole output lines equal to line. The text is escaped so dots and brackets match
	/// literally, Multiline anchors ^ and $ to each line, and \r? allows Windows line endings. So
	/// LoadScene 2 does not count a line reading LoadScene 20.
	/// </summary>
	static int Count(string output, string line) => Regex.Matches(output, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;

	[Fact]
	public void TitleIntroMovesInThenOneClickOnPlayLoadsScene2()
	{
		var output = Play.Scene(0, "wait 8; show logo; show play; show lips; click play; click play; wait 1.5");
		Assert.Contains("logo active=True pos=(0.00, 3.00, 0.00)", output);
		Assert.Contains("play active=True pos=(0.00, -3.50, -1.00)", output);
		Assert.Contains("sprite=laughlips", output);
		// Play is clicked twice, but the scene load is expected only once.
		Assert.Equal(1, Count(output, "LoadScene 2"));
	}

	[Fact]
	public void CupboardBagsSixItemsThenNextLoadsScene4()
	{
		// The first door's item is dropped at (2, 2), away from the bag, and shown to check that
		// it went back to (-6, 1.5).
		var commands = new List<string> { "wait 2.5", "click bubble", "wait 3.5", "click d1", "wait 1", "press 1", "move 2 2", "release", "show 1" };
		for (int door = 1; door <= 6; door++)
		{
			if (door > 1) commands.AddRange(new[] { "click d" + door, "wait 1" });
			// Each door's item is dragged to bagcoll, except that door 3 holds glitter rather than
			// an item named 3. After all six, All Collected! should print exactly once.
			commands.AddRange(new[] { "press " + (door == 3 ? "glitter" : door.ToString()), "move bagcoll", "release", "wait 2.5" });
		}
		commands.AddRange(new[] { "wait 1", "show next", "click next" });
		var output = Play.Scene(3, string.Join("\n", commands));
		Assert.Contains("1 active=True pos=(-6.00, 1.50, -1.00)", output);
		Assert.Equal(1, Count(output, "All Collected!"));
		Assert.Contains("next active=True pos=(7.00, -4.00, -1.00)", output);
		Assert.Contains("LoadScene 4", output);
	}

	[Fact]
	public void WashStoryBubbleTapSendsTheGirlOutAndLoadsScene5()
	{
		var output = Play.Scene(4, "wait 2.5; click bubble; wait 4; show girl; show backGirl; wait 4");
		Assert.Contains("girl active=False", output);
		Assert.Contains("backGirl active=True pos=(-0.60, -0.20, 0.00) scale=(0.80, 0.80, 1.00)", output);
		Assert.Contains("LoadScene 5", output);
	}

	[Fact]
	public void WashroomRoundEndsWithThePopupAndNextLoadsScene6()
	{
		var commands = new List<string> { "click rack", "wait 1.2" };
		foreach (var i in new[] { 1, 4, 7 })
		{
			commands.AddRange(new[] { "click bottle" + i, "wait 0.5", "click cap" + i, "wait 1.5" });
			// bottle1 is first dropped at (0, -3), off the main bottle, and is expected back at
			// (-7, 0).
			if (i == 1) commands.AddRange(new[] { "press bottle1", "move 0 -3", "release", "show bottle1" });
			commands.AddRange(new[] { "press bottle" + i, "move mainbottle", "release", "wait 8.5" });
		}
		commands.AddRange(new[] { "press capy", "move mainbottle", "release", "wait 8.5", "press solutionbottle", "move hands", "release",
			"wait 1.5", "click cap", "wait 10", "press shower", "move 1 3.5", "wait 3.5", "release", "wait 6", "show popup", "click next" });
		var output = Play.Scene(5, string.Join("\n", commands));
		Assert.Contains("bottle1 active=True pos=(-7.00, 0.00, -1.00)", output);
		Assert.Equal(1, Count(output, "Done!!!"));
		Assert.Contains("popup active=True pos=(0.00, 0.00, -2.00)", output);
		Assert.Contains("LoadScene 6", output);
	}

	/// <summary>Plays the fire scene up to the dialogue, then records each line as it stands when typed
	/// out, with who speaks it and which voice plays.</summary>
	static List<string> FireDialogue(out string output)
	{
		output = Play.Scene(7, "click Press; wait 2; show FireExtinguisher; press FireExtinguisher; move Colly1; release; wait 1; click Press; wait 5");
		var tex = GameObject.Find("textbox").transform.GetChild(0).gameObject;
		var lines = new List<string>();
		string last = "";
		output += Play.Capture(() =>
		{
			// Steps one frame at a time so that each line is caught the moment it is fully typed.
			for (int frame = 0; frame < 1800; frame++)
			{
				Engine.Step();
				var text = tex.activeInHierarchy ? tex.GetComponent<Text>().text : "";
				// The % 5 keeps the index within the five lines however far the counter has run.
				var line = tex.GetComponent<PlayingText>().lines[PlayingText.printLineNo % 5];
				// Records a line only on the frame its text first equals the whole line, so partly
				// typed text and later frames showing the same line are skipped.
				if (text == line && last != line)
				{
					// The speaker is whichever lips have BlinkEyes enabled; both or neither gives
					// ?, which fails the expected list.
					bool boy = GameObject.Find("boylips").GetComponent<BlinkEyes>().enabled, girl = GameObject.Find("Girllips").GetComponent<BlinkEyes>().enabled;
					lines.Add((boy && !girl ? "boy: " : girl && !boy ? "girl: " : "? ") + text + " v" + PlayingText.printLineNo + "=" + GameObject.Find("v" + PlayingText.printLineNo).GetComponent<AudioSource>().isPlaying);
				}
				last = text;
			}
		});
		return lines;
	}

	[Fact]
	public void FireDialogueTypesFiveLinesInTurnWithTheirSpeakersAndEndsTheScene()
	{
		// printLineNo is static: a second visit must play the dialogue from line 0 again.
		for (int visit = 0; visit < 2; visit++)
		{
			var lines = FireDialogue(out var output);
			Assert.Matches(@"FireExtinguisher active=True pos=\(-2.00, -3.50, -1.00\).* sprite=ex1", output);
			var text = GameObject.Find("textbox").transform.GetChild(0).GetComponent<PlayingText>().lines;
			// Five lines in the order girl, girl, boy, girl, boy, each with its own voice v0 to v4
			// playing when typed out.
			Assert.Equal(new[] { "girl", "girl", "boy", "girl", "boy" }.Select((who, i) => who + ": " + text[i] + " v" + i + "=True"), lines);
			Assert.Contains("Scene End!!", output);
			Assert.Contains("popup active=True pos=(0.00, 0.00, -2.00)", Play.Commands("show popup"));
		}
		// next is clicked only after the second visit, so the scene is left once.
		Assert.Contains("LoadScene 8", Play.Commands("click next"));
	}

	/// <summary>
	/// The shared opening of the slime scene, up to the first foam tap, used by both scene 8 tests.
	/// </summary>
	const string FirstThreeIngredients = "wait 1; press water; move -6 -3; release; show water; press water; move coll3; release; wait 9; "
		+ "press glue; move coll3; release; wait 1; press nozzle; wait 5; release; wait 5; press color; move coll3; release; wait 10; "
		+ "press foam; move coll3; release; wait 1.5; click foamtap";

	[Fact]
	public void MakeSlimeRoundEndsWithThePopupAndNextLoadsScene9()
	{
		var output = Play.Scene(8, FirstThreeIngredients + "; wait 10; press activator; move coll3; release; wait 9; "
			+ "press spoon; move coll3; release; wait 1; press spoon2; move 0.5 -1.5; wait 20; release; wait 4; "
			+ "press cont1; move mould; release; wait 8; click potionBottle; wait 1; click cp1; wait 2.5; press bt1; move collider1; release; wait 8; "
			+ "press bt2; move collider1; release; wait 7; click cp3; wait 2.5; press bt3; move collider1; release; wait 9; "
			+ "press potionBottle; move mould; release; wait 13; show popup; show slime; click next");
		Assert.Contains("water active=True pos=(-6.00, 3.00, -1.00)", output);
		// Lines with no = and no LoadScene are the game's own messages; exactly these three are
		// expected, in this order.
		Assert.Equal(new[] { "End00", "Done!!!", "Rack bhi done!" }, output.Split('\n').Where(l => !l.Contains('=') && !l.StartsWith("LoadScene")).Select(l => l.Trim()).Where(l => l != ""));
		Assert.Contains("popup active=True pos=(0.00, 0.00, -2.00)", output);
		Assert.Contains("slime active=True pos=(6.00, -2.00, -0.20) scale=(1.00, 1.29, 1.00)", output);
		Assert.Contains("LoadScene 9", output);
	}

	[Fact]
	public void SecondFoamTapDoesNotSkipAnIngredient()
	{
		// A second foam tap 4.6 s after the first must leave GameManager's ctr at 5 and the
		// activator's collider on, so the next ingredient can still be used.
		Play.Scene(8, FirstThreeIngredients + "; wait 4.6; click foamtap; wait 6");
		Assert.Equal(5, GameManager.Instance.ctr);
		Assert.True(GameObject.Find("activator").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void PlayWithSlimeRoundBringsNextInAndEachButtonBackAfterItsAnimation()
	{
		var output = Play.Scene(9, "press pick1; move 0 0; release; show girldownhands; show pick1; press pick1; move slimy1; release; wait 1.5; "
			+ "click GirlBtn; wait 0.5; show hands");
		Assert.Contains("girldownhands active=True", output);
		Assert.Contains("pick1 active=True pos=(-2.00, -3.50, -1.00)", output);
		var button = GameObject.Find("GirlBtn").GetComponent<tk2dButton>();
		// While the hands animation runs, the GirlBtn button is expected to be off; after the
		// later wait 2 it is expected on again.
		Assert.False(button.enabled);
		Assert.True(GameObject.Find("hands").GetComponent<Animator>().enabled);
		output = Play.Commands("wait 2; press pick2; move slimy2; release; wait 2.5; show next; click BoyBtn; wait 2.5; click next");
		Assert.True(button.enabled);
		Assert.Contains("end!", output);
		Assert.Contains("next active=True pos=(7.00, -4.00, -1.00)", output);
		Assert.Contains("LoadScene 10", output);
	}
}
