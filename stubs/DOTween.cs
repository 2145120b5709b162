// Small working replacement for DOTween (not to be had here): the one call the game makes,
// Transform.DOLocalJump, which arcs the local position to its end in a number of jumps.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			var jump = target.gameObject.AddComponent<Tweener>();
			jump.from = target.localPosition;
			jump.to = endValue;
			jump.power = jumpPower;
			jump.jumps = Math.Max(1, numJumps);
			jump.duration = duration;
			return jump;
		}
	}

	public class Tweener : MonoBehaviour
	{
		internal Vector3 from, to;
		internal float power, duration, elapsed;
		internal int jumps;

		void Update()
		{
			elapsed += Time.deltaTime;
			// Frames of 0.02 s add up to a little under a whole second in floats: round that away.
			float t = duration <= 0 || elapsed / duration > 0.9999f ? 1 : elapsed / duration;
			var height = power * (float)Math.Abs(Math.Sin(t * Math.PI * jumps));
			transform.localPosition = Vector3.Lerp(from, to, t) + new Vector3(0, height, 0);
			if (t < 1) return;
			transform.localPosition = to;
			Destroy(this);
		}
	}
}
