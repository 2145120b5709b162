using UnityEngine;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void FindChildByRecursiveChecksDirectChildrenFirstThenDescends()
	{
		GameObject root = null, deep = null, direct = null;
		Play.Build(() =>
		{
			root = new GameObject("root");
			var a = new GameObject("a");
			a.transform.parent = root.transform;
			deep = new GameObject("x");
			deep.transform.parent = a.transform;
			direct = new GameObject("x");
			direct.transform.parent = root.transform;
			var hidden = new GameObject("y");
			hidden.transform.parent = a.transform;
			hidden.SetActive(false);
		});
		// deep is attached before direct, so a plain depth-first walk through a would return it;
		// the search is expected to check all of root's direct children before going down a level,
		// and to find inactive objects such as y as well.
		Assert.Same(direct.transform, root.transform.FindChildByRecursive("x"));
		Assert.Equal("y", root.transform.FindChildByRecursive("y").name);
		Assert.Null(root.transform.FindChildByRecursive("z"));
	}

	[Fact]
	public void ChangeOrderSetsOrderOnDownWhenEnabledAndOrderOnUpWhenDisabled()
	{
		ChangeOrder order = null;
		Play.Build(() =>
		{
			var o = new GameObject("bottle");
			o.AddComponent<SpriteRenderer>().sortingOrder = 3;
			order = o.AddComponent<ChangeOrder>();
			order.OrderOnDown = 20;
			order.OrderOnUp = 5;
			// This is set while the scene loads, when the enabled setter sends no OnDisable, so
			// the renderer keeps its order of 3 until the first change after loading.
			order.enabled = false;
		});
		var renderer = order.GetComponent<SpriteRenderer>();
		Assert.Equal(3, renderer.sortingOrder);
		order.enabled = true;
		Assert.Equal(20, renderer.sortingOrder);
		order.enabled = false;
		Assert.Equal(5, renderer.sortingOrder);
	}

	/// <summary>
	/// At the x values used here (-5, 0, 5, 10, 20, 25) the unit-sized boxes stand apart, so
	/// nothing overlaps until MoveOnto puts one box on another.
	/// </summary>
	static GameObject Box(string name, float x, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, 0);
		o.AddComponent<BoxCollider>();
		return o;
	}

	/// <summary>
	/// The frame run after the move lets the engine act on the new overlap before the caller
	/// checks.
	/// </summary>
	static void MoveOnto(GameObject o, GameObject target)
	{
		o.transform.position = target.transform.position;
		Engine.Step();
	}

	[Fact]
	public void PowerUpGoesToTheManagerOnlyWhenThePlayerEntersAndPlaysItsSoundWhenItHasOne()
	{
		GameObject loud = null, quiet = null, rock = null, player = null;
		Play.Build(() =>
		{
			foreach (var (name, x) in new[] { ("loud", 0f), ("quiet", 10f) })
			{
				var parent = new GameObject(name);
				parent.AddComponent<CustomizablePowerUp>().pickUpSound = name == "loud" ? new AudioClip("pickup") : null;
				var take = Box(name + "take", x);
				take.transform.parent = parent.transform;
				take.AddComponent<TakeablePowerUp>();
				if (name == "loud") loud = parent; else quiet = parent;
			}
			rock = Box("rock", -5);
			player = Box("player", 5, "Player");
		});
		int before = PowerUpManager.Instance.powerUps.Count;
		// An untagged box on the pickup leaves it in place; only the box tagged Player below takes
		// it.
		MoveOnto(rock, loud.transform.GetChild(0).gameObject);
		Assert.True(loud);
		MoveOnto(player, loud.transform.GetChild(0).gameObject);
		Assert.False(loud);
		var sound = GameObject.Find("One shot audio");
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		// Compared as text, which rounds to two decimals, so tiny float error cannot fail it; the
		// sound plays where the loud pickup's box was, at x 0.
		Assert.Equal(new Vector3(0, 0, 0).ToString(), sound.transform.position.ToString());
		MoveOnto(player, quiet.transform.GetChild(0).gameObject);
		Assert.False(quiet);
		// quiet has no pickup sound, so the one-shot object from the loud pickup, whose clip lasts
		// a second, is still the only one.
		Assert.Single(Engine.All, o => o.name == "One shot audio");
		Assert.Equal(before + 2, PowerUpManager.Instance.powerUps.Count);
	}

	[Fact]
	public void PowerUpRotationTurnsAboutZByItsSpeedEachSecondAndBackwardsWhenReversed()
	{
		GameObject spinner = null, reversed = null;
		Play.Build(() =>
		{
			(spinner = new GameObject("spinner")).AddComponent<PowerUpRotation>().rotationSpeed = 90;
			(reversed = new GameObject("reversed")).AddComponent<PowerUpRotation>().SetReverse(true);
			reversed.GetComponent<PowerUpRotation>().rotationSpeed = 90;
		});
		// After one second at 90 degrees a second, the spinner reads 90. The reversed one reaches
		// -90, which localEulerAngles wraps to (-90 % 360 + 360) % 360 = 270.
		Engine.Wait(1);
		Assert.Equal(90f, spinner.transform.localEulerAngles.z, 2);
		Assert.Equal(270f, reversed.transform.localEulerAngles.z, 2);
	}

	[Fact]
	public void BlinkEyesShutForAThirdOfASecondAndOneEyeDisabledEndsEveryLoop()
	{
		BlinkEyes left = null, right = null;
		Play.Build(() =>
		{
			foreach (var name in new[] { "left", "right" })
			{
				var eye = new GameObject(name);
				eye.AddComponent<SpriteRenderer>();
				var blink = eye.AddComponent<BlinkEyes>();
				blink.open = new Sprite("open");
				blink.close = new Sprite("close");
				if (name == "left") left = blink; else right = blink;
			}
		});
		string Sprite(BlinkEyes eye) => eye.GetComponent<SpriteRenderer>().sprite.name;
		Assert.Equal("open", Sprite(left));
		// At 1.32 s the left eye is expected shut; 0.3 s later the right eye is expected open.
		Engine.Wait(1.32f);
		Assert.Equal("close", Sprite(left));
		Engine.Wait(0.3f);
		Assert.Equal("open", Sprite(right));
		// Disabling one eye is expected to end the loop for both: the right eye stays open for the
		// next five seconds.
		left.enabled = false;
		Engine.Wait(5);
		Assert.Equal("open", Sprite(right));
	}

	[Fact]
	public void IndicatorTweensOrPlacesItsHintAndHidesItWhenDisabled()
	{
		IndicatorScr moving = null, placed = null;
		Play.Build(() =>
		{
			foreach (var type in new[] { 1, 2 })
			{
				var hint = new GameObject("hint" + type);
				hint.AddComponent<Animator>();
				hint.SetActive(false);
				var indicator = new GameObject("indicator" + type).AddComponent<IndicatorScr>();
				indicator.Ind = hint;
				indicator.type = type;
				indicator.InitialPos = new Vector3(0, 0, 0);
				indicator.FinalPos = new Vector3(2, 0, 0);
				indicator.LoopType = IndicatorScr.looptype.pingPong;
				if (type == 1) moving = indicator; else placed = indicator;
			}
		});
		// Type 2 is placed at FinalPos at once with its Animator on. Type 1 is expected to tween
		// pingPong, reaching FinalPos after one second and InitialPos again after two.
		Assert.Equal(new Vector3(2, 0, 0).ToString(), placed.Ind.transform.localPosition.ToString());
		Assert.True(placed.Ind.GetComponent<Animator>().enabled);
		Engine.Wait(1);
		Assert.Equal(new Vector3(2, 0, 0).ToString(), moving.Ind.transform.localPosition.ToString());
		Engine.Wait(1);
		Assert.Equal(new Vector3(0, 0, 0).ToString(), moving.Ind.transform.localPosition.ToString());
		moving.enabled = false;
		placed.enabled = false;
		// One more frame lets the iTween component's removal, which lands at the end of a frame,
		// take effect before the checks.
		Engine.Step();
		Assert.False(moving.Ind.activeSelf);
		Assert.False(moving.Ind.GetComponent<iTween>());
		Assert.False(placed.Ind.activeSelf);
		Assert.False(placed.Ind.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void DestroyObjectRemovesItsObjectAfterOneAndAHalfSeconds()
	{
		GameObject effect = null;
		Play.Build(() => (effect = new GameObject("effect")).AddComponent<DestroyObject>());
		// Alive at 1.48 s and gone by 1.52 s, which brackets a lifetime of 1.5 s.
		Engine.Wait(1.48f);
		Assert.True(effect);
		Engine.Wait(0.04f);
		Assert.False(effect);
	}

	[Fact]
	public void ScaleParticlesSizesFromTheLossyScale()
	{
		ParticleSystem particles = null;
		Play.Build(() =>
		{
			var parent = new GameObject("parent");
			parent.transform.localScale = new Vector3(2, 2, 2);
			var child = new GameObject("sparks");
			child.transform.parent = parent.transform;
			particles = child.AddComponent<ParticleSystem>();
			child.AddComponent<ScaleParticles>();
		});
		Engine.Step();
		// The child's lossy scale is the parent's (2, 2, 2) times its own (1, 1, 1). startSize is
		// expected to be that vector's length: √(4+4+4) = √12 ≈ 3.4641.
		Assert.Equal(System.Math.Sqrt(12), particles.startSize, 4);
	}

	[Fact]
	public void ColliderPairsCollyDestroysLiquidAndSlimeCollShowsAnItem()
	{
		GameObject colly = null, drop = null, other = null, slimeColl = null, item = null;
		Play.Build(() =>
		{
			(colly = Box("cup", 0, "Colly")).AddComponent<ColliderScr>();
			drop = Box("drop", 5, "liquid");
			other = Box("crumb", -5);
			(slimeColl = Box("slimeColl", 20)).AddComponent<ColliderScr>();
			item = Box("toy", 25, "Items");
			item.AddComponent<SpriteRenderer>().enabled = false;
		});
		MoveOnto(other, colly);
		MoveOnto(drop, colly);
		// A further frame before checking, since a destroyed object goes only at the end of a
		// frame.
		Engine.Step();
		// On the Colly cup only the box tagged liquid is destroyed; the untagged crumb stays.
		Assert.False(drop);
		Assert.True(other);
		MoveOnto(item, slimeColl);
		// An Items-tagged object on slimeColl loses its collider, and its hidden renderer is
		// shown.
		Assert.False(item.GetComponent<BoxCollider>().enabled);
		Assert.True(item.GetComponent<SpriteRenderer>().enabled);
	}
}
