// The host: does the engine's part of loading a scene (building its objects, see Scenes.cs) and
// turns typed commands into pointer input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	public static class Program
	{
		/// <summary>
		/// Frames a move takes. The pointer advances a tenth of the way each frame, and while the
		/// button is held each of those Steps sends OnMouseDrag to the pressed object.
		/// </summary>
		const int GlideFrames = 10;

		public static void Main(string[] args)
		{
			// The first argument is the build index of the starting scene, 0 when none is given. A
			// non-number makes int.Parse throw before anything is built.
			Run(args.Length > 0 ? int.Parse(args[0]) : 0, Console.In);
		}

		/// <summary>Builds the scene of that build index and plays the commands until the input ends.</summary>
		public static void Run(int scene, TextReader input)
		{
			Engine.Reset();
			// Scripts' SceneManager.LoadScene calls end here. The engine clears the old scene at
			// the end of the frame, then calls this loader, which prints the index and builds that
			// scene.
			SceneManager.Loader = index =>
			{
				Console.WriteLine("LoadScene " + index);
				Build(index);
			};
			Build(scene);
			for (string line; (line = input.ReadLine()) != null;)
				Command(line.Trim());
		}

		static void Build(int index)
		{
			// An index with no builder, such as 10 from PlayWithSlime's next, prints a note and
			// leaves the world empty.
			if (!Scenes.Builders.TryGetValue(index, out var build))
				Console.WriteLine("scene " + index + " is not in these sources");
			else
				Engine.Load(build);
		}

		public static void Command(string line)
		{
			// Runs of spaces are dropped, so "click   2 3" parses like "click 2 3", and a blank
			// line does nothing.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			// Only show uses rest, and only with exactly two words, so a name containing a space
			// can't be shown.
			string rest = string.Join(" ", words.Skip(1));
			switch (words[0])
			{
				// Press and release each get their own frame. The first Step sends OnMouseDown to
				// the object under the point, and the second sends OnMouseUp, with no OnMouseDrag
				// between them.
				case "click" when Point(words, out var p):
					Engine.Press(p);
					Engine.Step();
					Engine.Release();
					Engine.Step();
					break;
				// The button stays held, so later move and wait frames send OnMouseDrag until a
				// release.
				case "press" when Point(words, out var p):
					Engine.Press(p);
					Engine.Step();
					break;
				case "move" when Point(words, out var p):
					// Steps to i/10 for i from 1 to 10, so the last frame lands exactly on the
					// target: from (0,0) to (5,0) the pointer visits 0.5, 1.0 and so on up to 5.0.
					var from = Engine.pointer;
					for (int i = 1; i <= GlideFrames; i++)
					{
						Engine.pointer = Vector3.Lerp(from, p, i / (float)GlideFrames);
						Engine.Step();
					}
					break;
				case "release" when words.Length == 1:
					Engine.Release();
					Engine.Step();
					break;
				// Engine.Wait rounds the seconds to whole 0.02 s frames, so 1 gives 50 Steps.
				case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
					Engine.Wait(seconds);
					break;
				case "show" when words.Length == 2:
					Show(rest);
					break;
				// These forms get here only when Point failed, and Point has already printed why.
				case "click": case "press": case "move":
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}

		/// <summary>A point given as X Y, or an active object's position by name.</summary>
		static bool Point(string[] words, out Vector3 point)
		{
			// Three words are X Y, read with the invariant culture. Two words name an object
			// looked up with GameObject.Find, whose world position is used. Any other shape prints
			// the unknown-command line here.
			point = default;
			if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
				&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
			{
				point = new Vector3(x, y, 0);
				return true;
			}
			var target = words.Length == 2 ? GameObject.Find(words[1]) : null;
			if (target) point = target.transform.position;
			else Console.WriteLine(words.Length == 2 ? "no active object named " + words[1] : "unknown command: " + string.Join(" ", words));
			return target;
		}

		static void Show(string name)
		{
			// Searches every object the engine holds, inactive ones too, unlike Point. With
			// several objects of one name, the first in Engine.All wins.
			var o = Engine.All.FirstOrDefault(g => g.name == name);
			if (!o)
			{
				Console.WriteLine("no object named " + name);
				return;
			}
			var t = o.transform;
			var renderer = o.GetComponent<SpriteRenderer>();
			var sprite = renderer?.sprite;
			var text = o.GetComponent<UnityEngine.UI.Text>();
			// Invariant formatting keeps the decimal point a dot in any culture. The sprite name
			// gets " (hidden)" when its renderer is disabled, and the text part appears only for
			// objects with a Text.
			Console.WriteLine(FormattableString.Invariant(
				$"{name} active={o.activeInHierarchy} pos={t.localPosition} scale={t.localScale} angle={t.localEulerAngles.z:F2} sprite={(sprite ? sprite.name + (renderer.enabled ? "" : " (hidden)") : "none")}")
				+ (text ? " text=\"" + text.text + "\"" : ""));
		}
	}
}
