// Small working replacement for the iTween tween library (not to be had here): MoveTo, ScaleTo and
// RotateTo with the keys the game passes, one component per running tween on its target.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInOutBack, easeInOutBounce }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Vector3 from, to;
	bool local, forward = true, stopped;
	float duration, elapsed;
	EaseType ease;
	LoopType loop;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

	/// <summary>A new tween replaces the running one of the same kind on that object.</summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
		{
			old.stopped = true;
			Destroy(old);
		}
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.local = args["islocal"] is bool b && b;
		tween.duration = args["time"] == null ? 1f : Convert.ToSingle(args["time"]);
		tween.ease = Parse<EaseType>(args["easetype"]);
		tween.loop = Parse<LoopType>(args["looptype"]);
		tween.from = tween.Value;
		var end = args["position"] is Vector3 p ? p : tween.from;
		if (args["x"] != null) end.x = Convert.ToSingle(args["x"]);
		if (args["y"] != null) end.y = Convert.ToSingle(args["y"]);
		if (args["z"] != null) end.z = Convert.ToSingle(args["z"]);
		tween.to = end;
	}

	static T Parse<T>(object value) where T : struct, Enum => value is string s ? Enum.Parse<T>(s) : value is T t ? t : default;

	Vector3 Value
	{
		get => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.euler
			: local ? transform.localPosition : transform.position;
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.localEulerAngles = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		// Frames of 0.02 s add up to a little under a whole second in floats: round that away.
		float t = duration <= 0 || elapsed / duration > 0.9999f ? 1 : elapsed / duration;
		Value = Vector3.Lerp(from, to, Ease(ease, forward ? t : 1 - t));
		if (t < 1) return;
		Value = forward ? to : from;
		elapsed = 0;
		if (loop == LoopType.pingPong) forward = !forward;
		else if (loop == LoopType.none)
		{
			stopped = true;
			Destroy(this);
		}
	}

	internal static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.spring:
				// A damped swing that passes the end and settles on it.
				return 1 - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Exp(-5 * t) * (1 - t));
			case EaseType.easeInOutBack:
				// Pulls back a little before leaving and overshoots a little before arriving.
				const float s = 2.5f;
				float u = t * 2;
				if (u < 1) return u * u * ((s + 1) * u - s) / 2;
				u -= 2;
				return (u * u * ((s + 1) * u + s) + 2) / 2;
			case EaseType.easeInOutBounce:
				return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
			default:
				return t;
		}
	}

	/// <summary>Rises to 1 with ever smaller bounces back off it.</summary>
	static float Bounce(float t) => 1 - (float)(Math.Abs(Math.Cos(t * Math.PI * 2.5)) * (1 - t) * (1 - t));
}
