// The host's scenes: what the engine would load from each scene file (not written here), built as
// objects with the names, children, tags, components and inspector values the scripts look up.
// Art and sounds are missing: sprites are blank placeholders named after what they show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static class Scenes
	{
		/// <summary>
		/// Keys are build indices as passed to SceneManager.LoadScene. Program.Build reports any
		/// index missing here instead of building it.
		/// </summary>
		public static readonly Dictionary<int, Action> Builders = new Dictionary<int, Action>
		{
			[0] = Title, [3] = Cupboard, [4] = WashStory, [5] = Washroom, [7] = Fire, [8] = MakeSlime, [9] = PlayWithSlime,
		};

		// ---- building blocks ----

		static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
		{
			// The parent is set before the local position, so x, y and z are in the parent's
			// space, or world coordinates when there is no parent.
			var o = new GameObject(name);
			if (parent) o.transform.parent = parent.transform;
			o.transform.localPosition = new Vector3(x, y, z);
			return o;
		}

		/// <summary>
		/// Returns the child, not the parent, so the calls after it in a chain configure the child:
		/// Title's play chain ends with Child("stars").Particles(), which gives the particles to
		/// stars.
		/// </summary>
		static GameObject Child(this GameObject parent, string name, float x = 0, float y = 0, float z = 0) => Obj(name, x, y, z, parent);

		/// <summary>
		/// Each call makes a new Sprite, so two Spr("hand") calls give separate objects with the
		/// same name.
		/// </summary>
		static Sprite Spr(string name) => new Sprite(name);
		/// <summary>
		/// Names run from 0: Sprs("face", 2) gives face0 and face1.
		/// </summary>
		static Sprite[] Sprs(string name, int count) => Enumerable.Range(0, count).Select(i => Spr(name + i)).ToArray();

		/// <summary>
		/// With no sprite given, a blank one named after the object is used. With shown false, the
		/// renderer is disabled while the object stays active, which Program's show reports as
		/// hidden.
		/// </summary>
		static GameObject Sprite(this GameObject o, Sprite sprite = null, bool shown = true)
		{
			var r = o.AddComponent<SpriteRenderer>();
			r.sprite = sprite ?? Spr(o.name);
			r.enabled = shown;
			return o;
		}

		static GameObject Sound(this GameObject o) { o.AddComponent<AudioSource>(); return o; }
		static GameObject Particles(this GameObject o) { o.AddComponent<ParticleSystem>(); return o; }
		static GameObject Tag(this GameObject o, string tag) { o.tag = tag; return o; }
		static GameObject Active(this GameObject o, bool on) { o.SetActive(on); return o; }
		static GameObject Scale(this GameObject o, float x, float y) { o.transform.localScale = new Vector3(x, y, 1); return o; }
		static GameObject Angle(this GameObject o, float z) { o.transform.localEulerAngles = new Vector3(0, 0, z); return o; }

		/// <summary>
		/// The setter runs right after AddComponent, still inside the build. Engine.Load sends
		/// OnEnable only after the build ends, so whatever the setter leaves in enabled decides
		/// whether the component gets OnEnable at load.
		/// </summary>
		static GameObject With<T>(this GameObject o, Action<T> set = null) where T : Component
		{
			var c = o.AddComponent<T>();
			set?.Invoke(c);
			return o;
		}

		/// <summary>
		/// Adds the behaviour disabled, so it gets no OnEnable at load. For example, the Title
		/// logo's iTweenMoveHelper only slides the logo to its target once a script enables it.
		/// </summary>
		static GameObject Off<T>(this GameObject o) where T : Behaviour => o.With<T>(b => b.enabled = false);

		/// <summary>
		/// Reuses an existing BoxCollider, so a second call resizes the collider instead of adding
		/// another. A collider built with on false is skipped by Engine.HitTest and by trigger
		/// checks until it is enabled.
		/// </summary>
		static GameObject Collider(this GameObject o, float w, float h, bool on = true)
		{
			var c = o.GetComponent<BoxCollider>() ?? o.AddComponent<BoxCollider>();
			c.size = new Vector3(w, h, 1);
			c.enabled = on;
			return o;
		}

		/// <summary>A tk2dButton sending message (with its int argument, if any) to target on a click.</summary>
		static GameObject Button(this GameObject o, GameObject target, string message, int? argument = null, bool on = true) =>
			o.With<tk2dButton>(b => { b.targetObject = target; b.messageName = message; b.argument = argument; b.enabled = on; });

		/// <summary>
		/// Each call adds its own PositionScr; Target goes through here too.
		/// </summary>
		static GameObject Positions(this GameObject o, Vector3 initial, Vector3 target) =>
			o.With<PositionScr>(p => { p.initialPosition = initial; p.targetPosition = target; });

		/// <summary>Home is where the object stands now.</summary>
		static GameObject Target(this GameObject o, float x, float y) =>
			o.Positions(o.transform.localPosition, new Vector3(x, y, o.transform.localPosition.z));

		/// <summary>
		/// The Animator starts disabled. Once a script enables it, Engine.Step sends endMessage to
		/// the object one time, when the time reaches enabledAt plus length; with no endMessage,
		/// nothing is sent.
		/// </summary>
		static GameObject Anim(this GameObject o, float length = 1f, string endMessage = null) =>
			o.With<Animator>(a => { a.enabled = false; a.length = length; a.endMessage = endMessage; });

		/// <summary>Child 0: a hint shown only when the scripts switch it on.</summary>
		static GameObject Hint(this GameObject o, bool shown = false)
		{
			// The hint sits 0.8 above the object and 0.1 nearer the camera, shows the hand sprite,
			// and stays inactive unless shown is true.
			o.Child(o.name + "hint", 0, 0.8f, -0.1f).Sprite(Spr("hand")).Active(shown);
			return o;
		}

		/// <summary>Drop box and pose of a dragged object.</summary>
		static GameObject Drop(this GameObject o, string funcName, float xG, float xL, float yG, float yL, Vector3 pos, float angle, GameObject obj = null, GameObject obj2 = null) =>
			o.With<DragValues>(d => { d.funcName = funcName; d.xG = xG; d.xL = xL; d.yG = yG; d.yL = yL; d.Pos = pos; d.Angle = angle; d.obj = obj; d.obj2 = obj2; });

		/// <summary>
		/// Every scene gets the four common sound objects plus the named extras, and both scene-
		/// and task-complete objects with sound and particles.
		/// </summary>
		static GameObject Sounds(params string[] names)
		{
			foreach (var n in new[] { "AppSnd", "Sndclick", "effclick", "moveclick" }.Concat(names)) Obj(n).Sound();
			Obj("SceneCompletePar").Sound().Particles();
			return Obj("taskCompletePar").Sound().Particles();
		}

		/// <summary>The popup that slides in at a scene's end, holding the next button.</summary>
		static void Popup(GameObject scene)
		{
			// The Child call moves the chain to next, so the collider and button belong to next at
			// (2, -1) inside the popup. The popup starts 10 above the centre with its target at
			// the centre. At z -2 these are nearer the camera than the scene's z -1 objects, so
			// they win hit tests where they overlap.
			Obj("popup", 0, 10, -2).Sprite().Target(0, 0).Child("next", 2, -1, -0.1f).Sprite().Collider(1.5f, 1).Button(scene, "next");
			// Top-left corner; the click sends back to the scene object.
			Obj("back", -7.5f, 4.5f, -2).Sprite().Collider(1, 1).Button(scene, "back");
		}

		// ---- the scenes ----

		static void Title()
		{
			// main carries MainScr, and the play button sends Play to it.
			Sounds();
			var main = Obj("main").With<MainScr>(m => m.laughlip = Spr("laughlips"));
			// slime and coll1 get wobble behaviours that stay off until a script enables them.
			Obj("slime", 0, -1).Sprite().Off<iTweenScaleHelper>();
			Obj("lips", 0, -0.5f, -0.1f).Sprite();
			Obj("coll1", 0, -1).Sprite().Off<SlimyEffect>();
			// logo and play start off-screen at y 8 and -8. Their disabled iTweenMoveHelper, once
			// enabled, slides them to the targets (0, 3) and (0, -3.5) in one second.
			Obj("logo", 0, 8).Sprite().Target(0, 3).Off<iTweenMoveHelper>();
			Obj("play", 0, -8, -1).Sprite().Collider(3, 1.5f).Button(main, "Play").Target(0, -3.5f).Off<iTweenMoveHelper>()
				.Child("stars").Particles();
		}

		static void Cupboard()
		{
			Sounds();
			var cupboard = Obj("cupboard");
			// The speech text starts inactive.
			var text2 = Obj("text2", -4, 3, -0.2f).Sprite().Active(false);
			// pos1 and pos2 are two points by the bag at (6, -2).
			cupboard.With<CupboardScr>(c => { c.text2 = text2; c.pos1 = new Vector3(6, -1, -1); c.pos2 = new Vector3(6, -3, -1); });
			// A scale of 0 makes the bubble invisible and unclickable. Box multiplies the collider
			// by lossyScale, giving a zero-width box, which HitTest skips.
			Obj("bubble", -4, 3, -0.1f).Sprite().Scale(0, 0).Sound().Collider(4, 2).Button(cupboard, "HidePopup");
			for (int i = 1; i <= 6; i++)
			{
				// Doors 1 to 3 fill the top row and 4 to 6 the bottom row. x cycles through -6, -3
				// and 0: for door 5, (5 - 1) % 3 = 1 gives x -3, and y is -2.
				float x = -6 + (i - 1) % 3 * 3, y = i <= 3 ? 1.5f : -2;
				// Door buttons start disabled and carry the door number as their argument. The
				// chain ends on the open child, whose sprite starts hidden.
				Obj("d" + i, x, y).Sprite().Anim().Sound().Collider(2.5f, 3).Button(cupboard, "OpenDoor", i, false)
					.Child("d" + i + "open").Sprite(null, false);
				// Item 3 is a shelf of two: its child 1 is the piece that goes into the bag.
				var item = i == 3 ? Obj("3", 0, 0, -1) : Obj(i.ToString(), x, y, -1);
				// shelf is made first, so glitter becomes child 1. For item 3 the tag, Drag,
				// collider and hint go to glitter; for the other items they go to the item itself.
				if (i == 3) item.Child("shelf", x, y - 1).Sprite();
				(i == 3 ? item.Child("glitter", x, y) : item).Sprite().Tag("Items").With<Drag>().Collider(1, 1, false).Hint();
			}
			// The bag's collider is enabled, but the items' colliders start disabled, so no
			// trigger contact with the bag happens until a script enables an item's collider.
			Obj("bagupper", 6, -2).Sprite().Hint();
			Obj("bagcoll", 6, -2.5f).Collider(2, 4).With<ColliderScr>();
			// Gud gets particles and sound for the bag.
			Obj("Gud", 6, -3).Particles().Sound();
			// next starts just past the right edge, with its target at (7, -4).
			Obj("next", 9, -4, -1).Sprite().Collider(1.5f, 1).Button(cupboard, "next").Target(7, -4);
			Obj("back", -7.5f, 4.5f, -1).Sprite().Collider(1, 1).Button(cupboard, "back");
		}

		static void WashStory()
		{
			Sounds();
			var story = Obj("story");
			// The text starts inactive, and the girl is visible.
			var tex = Obj("tex", -3, 3, -0.2f).Sprite().Active(false);
			var girl = Obj("girl", -3, -1).Sprite();
			// backGirl starts inactive, with a disabled Animator and its target at the door's spot
			// (3, 1).
			var backGirl = Obj("backGirl", -3, -1).Sprite().Anim().Sound().Target(3, 1).Active(false);
			// WashStory gets the three objects it switches between.
			story.With<WashStory>(w => { w.tex = tex; w.girl = girl; w.backGirl = backGirl; });
			Obj("bubble", -3, 3, -0.1f).Sprite().Scale(0, 0).Sound().Collider(4, 2).Button(story, "HidePopup");
			Obj("door", 3, 1).Sprite();
			// The closed door is at the same spot as the open one, with its sprite hidden.
			Obj("doorClose", 3, 1).Sprite(null, false).Sound();
			// Unlike the other scenes' next buttons, this one has no target and can be clicked
			// from the start.
			Obj("next", 7.5f, -4.5f, -1).Sprite().Collider(1, 1).Button(story, "next");
			Obj("back", -7.5f, 4.5f, -1).Sprite().Collider(1, 1).Button(story, "back");
		}

		static void Washroom()
		{
			// Washroom adds four named sound objects to the common set.
			Sounds("v2", "fire", "s2", "s6");
			var ws = Obj("ws");
			// trans starts inactive.
			var trans = Obj("trans").Sprite().Active(false);
			var lips = Obj("lips", 1, 1).Sprite();
			// A y scale of 0 gives the mixture no height at first.
			var mixture = Obj("mixture", 4, -1.5f).Sprite().Scale(1, 0);
			// Index 0 is null so that mixpar1 to mixpar3 sit at indices 1 to 3, and Skip(1) passes
			// over the null.
			var particles = new[] { null, Obj("mixpar1", 4, -1), Obj("mixpar2", 4, -2.5f), Obj("mixpar3", 4, -1) };
			foreach (var p in particles.Skip(1)) p.Particles().Sound();
			// exp holds face0 and face1.
			ws.With<WashroomScr>(w => { w.trans = trans; w.lips = lips; w.particles1 = particles; w.hand1 = Spr("hands1"); w.hand2 = Spr("hands2"); w.exp = Sprs("face", 2); });
			// rack is an 8-wide button sending OpenRack.
			Obj("rack", -3.4f, 2.5f).Sprite().Collider(8, 1).Button(ws, "OpenRack");
			for (int i = 1; i <= 7; i++)
			{
				// Bottles step 1.2 apart from x -7, so bottle 7 stands at 0.2.
				float x = -7 + (i - 1) * 1.2f;
				// The bottle's collider, its ActiveBottleCap button (argument i) and its
				// ChangeOrder all start disabled. The drop calls pourPotion with mixture as obj,
				// and the PositionScr keeps the bottle's own spot with a target of (0, 0, 0).
				var bottle = Obj("bottle" + i, x, 0, -1).Sprite().Tag("bottles").Collider(1, 2, false).Button(ws, "ActiveBottleCap", i, false)
					.With<ChangeOrder>(c => { c.OrderOnDown = 20; c.OrderOnUp = 5; c.enabled = false; })
					.Drop("pourPotion", 2.5f, 5.5f, -2.5f, 1.5f, new Vector3(3.2f, 1.2f, -1), -70, mixture)
					.Positions(new Vector3(x, 0, -1), default).Hint();
				// Children after the hint: the liquid, then the pour particles 0.6 right and 1 up.
				bottle.Child("liquid" + i).Sprite();
				bottle.Child("pour" + i, 0.6f, 1).Particles().Sound();
				if (i == 4)
				{
					// A bottle of five children: the fifth, behind it, takes the click.
					bottle.Child("label4", 0, -0.5f, -0.1f).Sprite();
					// The button child sits at local z 0.5, behind the bottle. Its collider is on,
					// but its button starts disabled, like the bottle's own.
					bottle.Child("bottle4btn", 0, 0, 0.5f).Collider(1, 2).Button(ws, "ActiveBottleCap", 4, false);
				}
				// Caps sit 1.2 above their bottles at z -1.5, nearer the camera than the bottles.
				// Their colliders are on, but the OpenBottleCap buttons (argument i) start off.
				Obj("cap" + i, x, 1.2f, -1.5f).Sprite().Collider(0.8f, 0.5f).Button(ws, "OpenBottleCap", i, false)
					.Positions(new Vector3(0, 1.2f, -0.5f), new Vector3(x, 3.4f, -1.5f)).Hint();
			}
			Obj("mainbottle", 4, -1).Sprite().Hint();
			// capy is tilted 30° with its collider off; its drop calls MoveCapy.
			Obj("capy", 6.5f, 2, -1).Sprite().Angle(30).Collider(1, 1, false).With<Drag>().Target(4, -3.2f)
				.Drop("MoveCapy", 2.5f, 5.5f, -2.5f, 1.5f, new Vector3(4, 0.5f, -1), 30).Hint();
			Obj("mid1", 4, -1, -0.1f).Sprite(null, false);
			// The hand wash bottle is clickable from the start and sends OpenRack. It is the only
			// Washroom hint shown at load.
			Obj("solutionbottle", -6, -3.5f, -1).Sprite().Collider(1, 2).Button(ws, "OpenRack").Target(-7.5f, -3.5f)
				.Drop("pourHandwash", -0.5f, 3, -4.5f, -1, new Vector3(2.2f, -1.8f, -1), -100).Hint(true);
			// The pump is named cap, apart from cap1 to cap7. Its button is off and sends no
			// argument. Engine sends EndAnimation to this object 1 s after the Animator is
			// enabled; the object also carries AnimationEvent.
			var pump = Obj("cap", 2.2f, -0.7f, -1.5f).Sprite().Sound().Collider(0.8f, 0.8f).Button(ws, "pressbtn", null, false)
				.Anim(1f, "EndAnimation").With<AnimationEvent>();
			pump.Child("pumphead").Sprite();
			// Hint returns the pump, so soap is another child of the pump.
			pump.Hint().Child("soap", 0, -0.5f).Particles();
			Obj("liq", 1, -3).Sprite(null, false);
			// The hands Animator has no end message, so the engine never sends one for it.
			Obj("hands", 1, -3.5f).Sprite(Spr("hands1")).Anim().Sound().Hint();
			// bubb2 starts hidden with its collider off.
			Obj("bubb2", 1, 2).Sprite(null, false).Collider(1.5f, 1.5f, false);
			// The shower's own collider starts off, while its showerColl child has an enabled
			// collider with ColliderScr and touches other colliders from the start.
			var shower = Obj("shower", 9, 4, -1).Sprite().Angle(45).Collider(1, 1.5f, false).With<Drag>().Target(6, 3)
				.Drop(null, 0, 0, 0, 0, default, 45).Hint();
			shower.Child("showerColl", 0, -1.5f).Collider(1, 1).With<ColliderScr>();
			shower.Child("spray", 0, -1).Particles().Sound();
			// The closing popup's next and back buttons send to ws.
			Popup(ws);
		}

		static void Fire()
		{
			Sounds("s5", "v0", "v1", "v2", "v3", "v4");
			var scene = Obj("firescene");
			// The girl starts at x -8, with her target at (-4, -1).
			var girl = Obj("Girl", -8, -1).Sprite().Target(-4, -1);
			// Girllips starts on lips0, and its BlinkEyes with the open and closed sprites starts
			// disabled.
			var girllips = girl.Child("Girllips", 0, 1.5f, -0.1f).Sprite(Spr("lips0")).Sound()
				.With<BlinkEyes>(b => { b.open = Spr("lipsopen"); b.close = Spr("lipsclosed"); b.enabled = false; });
			// Child returns boylips, so that is what the variable holds and where BlinkEyes goes.
			var boylips = Obj("Boy", 5, -1).Sprite().Child("boylips", 0, 1.5f, -0.1f).Sprite(Spr("boylipsopen"))
				.With<BlinkEyes>(b => { b.open = Spr("boylipsopen"); b.close = Spr("boylipsclosed"); b.enabled = false; });
			// The textbox starts far below, with its target at y -3.5. Its tex child carries the
			// Text.
			var textbox = Obj("textbox", 0, -10, -2).Sprite().Target(0, -3.5f);
			var tex = textbox.Child("tex", 0, 0, -0.1f).With<Text>();
			// lipsSpr holds lips0 to lips3.
			scene.With<FireScr>(f => { f.Girllips = girllips; f.boylips = boylips; f.tex = tex; f.lipsSpr = Sprs("lips", 4); f.ex1 = Spr("ex1"); f.ex2 = Spr("ex2"); });
			tex.With<PlayingText>(t =>
			{
				t.fire = scene.GetComponent<FireScr>();
				t.lines = new[]
				{
					"Help! The pan on the stove is on fire!",
					"Stay calm. Point the extinguisher at the base of the flames.",
					"Good job! Never pour water on a pan fire.",
					"And always keep a grown-up nearby in the kitchen.",
					"Now the kitchen is safe. Let's go and make slime!",
				};
			}).Active(false);
			// The extinguisher's collider starts off, and its target (2, -2) is where Colly1's
			// enabled collider waits. The chain ends on the exspray child.
			Obj("FireExtinguisher", -2, -3.5f, -1).Sprite(Spr("ex1")).Collider(1, 1.5f, false).With<Drag>().With<ColliderScr>()
				.Target(2, -2).Child("exspray", 0.5f, 0.8f).Particles().Sound();
			Obj("Colly1", 2, -2).Collider(1.5f, 1.5f).Hint();
			// Press's button is on, but its collider is off, so it can't be hit until a script
			// enables the collider.
			Obj("Press", 6, -4, -1).Sprite().Collider(1.5f, 1, false).Button(scene, "pressEx").Hint();
			var fire = Obj("FirePar", 3, 0).Particles().Sound();
			// The fire particles and sound are started during the build, so they run as the scene
			// opens.
			fire.GetComponent<ParticleSystem>().Play();
			fire.GetComponent<AudioSource>().Play();
			Popup(scene);
		}

		static void MakeSlime()
		{
			// MakeSlime adds six named sound objects.
			Sounds("s1", "s4", "s6", "s7", "s10", "v1");
			var make = Obj("Make");
			// Ing groups the ingredient fills at (0, -1).
			var ing = Obj("Ing", 0, -1);
			string[] names = { "water", "glue", "color", "foam", "activator" };
			// Slot 0 stays empty, so items[i] matches i: items[2] is glue and items[4] is foam.
			var items = new GameObject[6];
			for (int i = 1; i <= 5; i++)
			{
				string n = names[i - 1];
				// Water and activator fills grow from a y scale of 0; the others fade in.
				bool grows = n == "water" || n == "activator";
				// The fill's y scale is 0 for water and activator, and 1 for the others.
				var fill = ing.Child(n + "fill", 0, 0, -0.1f).Sprite().Scale(1, grows ? 0 : 1);
				// The other fills start fully transparent.
				if (!grows) fill.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
				if (n == "color")
					for (int k = 0; k < 2; k++) fill.Child("swirl" + k).Sprite().GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
				// Water, colour and activator get an inactive pour particle object; glue and foam
				// get none.
				var pour = n == "glue" || n == "foam" ? null : Obj(n + "pour", -0.5f, 0.5f).Particles().Active(false);
				// Items stand 2.5 apart from x -6 at y 3: water -6, glue -3.5, colour -1, foam
				// 1.5, activator 4. Each drop pose is (-0.8, 1) at 60°, with its fill as obj and
				// its pour as obj2.
				items[i] = Obj(n, -6 + (i - 1) * 2.5f, 3, -1).Sprite(n == "color" ? Spr("color1") : null).Tag("Ingr").Sound()
					.With<Drag>().Collider(1, 1, false).Target(0, 0).Drop(null, 0, 0, 0, 0, new Vector3(-0.8f, 1, -1), 60, fill, pour);
			}
			var glue = items[2];
			// The nozzle sends squeezdown on press and squeezup on release. Its button and
			// collider start off.
			glue.Child("nozzle", 0.3f, 0.6f, -0.5f).Collider(0.6f, 0.6f, false)
				.With<tk2dButton>(b => { b.targetObject = make; b.pressedMessageName = "squeezdown"; b.releasedMessageName = "squeezup"; b.enabled = false; });
			glue.Child("gluedrop", 0.3f, 0.2f).Particles().Sound();
			glue.Hint();
			// The chain moves to foamtap, so the collider, the tapFoam button and the hint belong
			// to the tap, not to the foam item.
			items[4].With<Rigidbody>().Child("foamtap", 0, 0.6f, -0.5f).Collider(0.6f, 0.6f, false).Button(make, "tapFoam").Hint();
			// coll3 covers the Ing area with its collider off.
			Obj("coll3", 0, -1).Collider(3, 2, false).With<ColliderScr>().Hint();
			// The spoon shows the spoonicon sprite, and its drop calls ShowSpoonIndicator.
			var spoon = Obj("spoon", 3, -3.5f, -1).Sprite(Spr("spoonicon")).Sound().With<Drag>().Collider(1, 1, false).Target(0, 0)
				.Drop("ShowSpoonIndicator", -1.5f, 1.5f, -2, 0, new Vector3(0.5f, -0.5f, -1), 0);
			// spoon2 starts inactive with its collider enabled.
			var spoon2 = Obj("spoon2", 0, -1, -1.2f).Sprite().Sound().With<Drag>().Collider(1, 1).Target(0, 0)
				.Drop(null, 1, -1, 0, -2, default, 0).Active(false);
			var rnd = Obj("rnd", 0, -1, -1.3f).Sprite().Active(false);
			// mix0 to mix6; mixtr starts on mix0 with the sprite hidden.
			var mixAnim = Sprs("mix", 7);
			Obj("mixtr", 0, -1, -0.2f).Sprite(mixAnim[0], false);
			// mixtr2 starts inactive, with its target at (5.5, -1.5).
			var mixtr2 = Obj("mixtr2", -4, -3.3f, -1.1f).Sprite().Target(5.5f, -1.5f).Active(false);
			// The container drop calls PourInMould at 100°.
			Obj("cont1", -4, -3.5f, -1).Sprite(Spr("container1")).Sound().With<Drag>().Collider(1.5f, 1, false).Target(0, 0)
				.Drop("PourInMould", 4.5f, 7.5f, -2.5f, 1, new Vector3(5.2f, 0, -1), 100).Hint();
			Obj("mould", 6, -2).Sprite().Hint();
			// mask starts inactive; pour11 is hidden; gg starts at scale 0.
			var mask = Obj("mask", 6, -2, -0.3f).Sprite().Active(false);
			Obj("pour11", 5.5f, -1).Sprite(null, false).Sound();
			Obj("gg", 6, -2, -0.1f).Sprite().Scale(0, 0);
			var magicPour = Obj("magicpour", 5.5f, -1).Particles().Sound();
			magicPour.Child("sparkles").Particles();
			// The potion's collider and its argument-free EnableTrans button start off. Its drop
			// calls PourMagicPotion, with magicpour as obj2.
			var potion = Obj("potionBottle", -7, -3.5f, -1).Sprite().Sound().Collider(1, 1.5f, false).Button(make, "EnableTrans", null, false).Target(0, 0)
				.Drop("PourMagicPotion", 4.5f, 7.5f, -2.5f, 1, new Vector3(5.2f, 0, -1), 110, null, magicPour);
			potion.Child("potion").Sprite(null, false);
			potion.Child("potionlabel").Sprite();
			// potionhint is made by hand at child index 2, after the potion and the label.
			potion.Child("potionhint", 0, 0.8f).Sprite(Spr("hand")).Active(false);
			var trans = Obj("trans").Sprite().Active(false);
			Obj("bgg", 0, 4.5f);
			// The fill starts at y scale 0, just in front of mainbt.
			var mainbtFill = Obj("mainbtfill", -5.5f, -1.5f, -0.1f).Sprite().Scale(1, 0);
			Obj("mainbt", -5.5f, -1.5f).Sprite().Hint();
			// collider1's collider is enabled from the start at the mainbt spot.
			Obj("collider1", -5.5f, -1.5f).Collider(1.2f, 1.2f);
			for (int i = 1; i <= 3; i++)
			{
				// Bottles stand at x -7, -5.5 and -4.
				float x = -8.5f + i * 1.5f;
				// Each bottle's collider and ChangeOrder start disabled. Its drop calls ActiveNext
				// at -80°, with mainbtfill as obj and its own btpour particle object, made inline,
				// as obj2.
				var bt = Obj("bt" + i, x, 0.5f, -1).Sprite().Tag("bottles2").Collider(1, 1.5f, false).With<ColliderScr>().Target(0, 0)
					.With<ChangeOrder>(c => { c.OrderOnDown = 20; c.OrderOnUp = 5; c.enabled = false; })
					.Drop("ActiveNext", 0, 0, 0, 0, new Vector3(-5.5f, 0.3f, -1), -80, mainbtFill, Obj("btpour" + i, -5.5f, -0.5f).Particles().Sound());
				bt.Child("btliquid" + i).Sprite();
				// Bottle 2 gets Drag and no cap. Bottles 1 and 3 get caps cp1 and cp3, whose
				// OpenCap buttons start off.
				if (i == 2) bt.With<Drag>();
				else Obj("cp" + i, x, 1.4f, -1.5f).Sprite().Collider(0.6f, 0.4f).Button(make, "OpenCap", i, false)
					.Positions(new Vector3(0, 0.9f, -0.5f), new Vector3(x, 4.5f, -1.5f)).Hint();
			}
			// Index 0 is null, as in Washroom's particles, so party1 to party3 sit at indices 1 to
			// 3.
			var party = new[] { null, Obj("party1"), Obj("party2"), Obj("party3") };
			foreach (var p in party.Skip(1)) p.Particles().Sound();
			// The slime and its face get wobble behaviours that stay off until enabled.
			var slime = Obj("slime", 6, -2, -0.2f).Sprite().Off<iTweenScaleHelper>();
			slime.Child("slimeface").Sprite().Off<SlimyEffect>();
			// MagicPar starts inactive.
			var magic = Obj("MagicPar", 6, -2).Particles().Active(false);
			Obj("lips", 0, 2).Sprite();
			// MakeScr is added last, once every object it references exists.
			make.With<MakeScr>(m =>
			{
				m.Items = items; m.MainParty = party; m.spoon = spoon; m.spoon2 = spoon2; m.rnd = rnd; m.Ing = ing; m.mixtr2 = mixtr2;
				m.mask = mask; m.trans = trans; m.slime = slime; m.MagicPar = magic;
				m.color1 = Spr("color1"); m.color2 = Spr("color2"); m.spoon1 = Spr("spoon"); m.spIcon = Spr("spoonicon");
				m.container1 = Spr("container1"); m.container2 = Spr("container2"); m.mixAnim = mixAnim; m.exp = Sprs("face", 3);
			});
			Popup(make);
		}

		static void PlayWithSlime()
		{
			// Only s1 is added to the common sounds.
			Sounds("s1");
			var play = Obj("play");
			// girl and boy carry the hand, eye and lips children made in the setter below.
			GameObject girl = Obj("girl", -4, 1).Sprite(), boy = Obj("boy", 4, 1).Sprite();
			// The up-hands children start inactive, and the down hands show.
			play.With<PlayWithSlime>(p =>
			{
				p.GirlDownHands = girl.Child("girldownhands", 0, -1).Sprite();
				p.GirlUpHands = girl.Child("girluphands", 0, 0).Sprite().Active(false);
				p.girlleftup1 = girl.Child("girlleftup1", -0.3f, 1).Sprite();
				p.girlrightup2 = girl.Child("girlrightup2", 0.3f, 1).Sprite();
				p.GirlLips = girl.Child("girllips", 0, 0.6f).Sprite();
				p.BoyDownHands = boy.Child("boydownhands", 0, -1).Sprite();
				p.BoyUpHands = boy.Child("boyuphands", 0, 0).Sprite().Active(false);
				p.boyleftup1 = boy.Child("boyleftup1", -0.3f, 1).Sprite();
				p.boyrightup2 = boy.Child("boyrightup2", 0.3f, 1).Sprite();
				p.BoyLips = boy.Child("boylips", 0, 0.6f).Sprite();
				// Left and right use separate Sprite objects that share one name.
				p.g_leftclose = Spr("girleyeclosed"); p.g_rightclose = Spr("girleyeclosed");
				p.b_leftclose = Spr("boyeyeclosed"); p.b_rightclose = Spr("boyeyeclosed");
				p.g_exp = Sprs("girlface", 2); p.b_exp = Sprs("boyface", 2);
			});
			// pick1 is draggable from the start and shows its hint. pick2's collider starts off
			// and its hint is hidden.
			Obj("pick1", -2, -3.5f, -1).Sprite().With<Drag>().Collider(1, 1).With<ColliderScr>().Hint(true);
			Obj("pick2", 2, -3.5f, -1).Sprite().With<Drag>().Collider(1, 1, false).With<ColliderScr>().Hint();
			// Both slimy spots have enabled colliders and hidden sprites.
			Obj("slimy1", -4, -1).Sprite(null, false).Collider(1.5f, 1.5f);
			Obj("slimy2", 4, -1).Sprite(null, false).Collider(1.5f, 1.5f);
			// Both buttons are on, but their colliders are off, so clicks can't reach them until a
			// script enables the colliders.
			Obj("GirlBtn", -6, 3, -1).Sprite().Collider(1.5f, 1, false).Button(play, "GirlHands");
			Obj("BoyBtn", 6, 3, -1).Sprite().Collider(1.5f, 1, false).Button(play, "BoyHands");
			// PlayHands enables these Animators by the names hands and hands2. Engine sends
			// EndAnimation 2 s later to the object, which carries AnimationEvent.
			Obj("hands", -4, 0, -0.5f).Sprite().Anim(2, "EndAnimation").With<AnimationEvent>();
			Obj("hands2", 4, 0, -0.5f).Sprite().Anim(2, "EndAnimation").With<AnimationEvent>();
			// next starts just past the right edge, with its target at (7, -4).
			Obj("next", 9, -4, -1).Sprite().Collider(1.5f, 1).Button(play, "next").Target(7, -4);
			Obj("back", -7.5f, 4.5f, -1).Sprite().Collider(1, 1).Button(play, "back");
		}
	}
}
