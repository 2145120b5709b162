// Stand-in for the game engine's runtime (Unity is not to be had here): a plain frame loop on
// virtual time that calls the scripts' messages, runs coroutines, sends pointer input and
// trigger contacts, and swaps scenes through a loader that the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		const double Epsilon = 1e-4;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(Object target, double at)> destroyQueue = new List<(Object, double)>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();
		static HashSet<Behaviour> started = new HashSet<Behaviour>();
		internal static bool loading;
		internal static int? pendingScene;
		static long frame;
		static bool pressPending, releasePending, held;
		static GameObject pressed;

		public static double time => frame * (double)FrameTime;
		public static Vector3 pointer { get; set; }
		public static IEnumerable<GameObject> All => objects.ToList();

		/// <summary>Clears every object and all engine state, as a fresh start of the program.</summary>
		public static void Reset()
		{
			Clear();
			frame = 0;
			pendingScene = null;
			held = pressPending = releasePending = false;
			// The seed is fixed at 0 on every reset, so runs repeat; Unity seeds its Random
			// differently at each start.
			Random.generator = new System.Random(0);
		}

		static void Clear()
		{
			foreach (var o in objects) MarkDestroyed(o);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			touching.Clear();
			started.Clear();
			pressed = null;
		}

		/// <summary>Builds a scene: no message is sent while it runs; then every enabled behaviour of
		/// an active object gets OnEnable, as a loaded scene's objects do.</summary>
		public static void Load(Action build)
		{
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (var o in objects.ToList())
				if (o.activeInHierarchy)
					foreach (var b in o.components.OfType<Behaviour>().ToList())
						if (b.enabled) b.Toggled(true);
		}

		public static void Press(Vector3 point) { pointer = point; pressPending = true; }
		public static void Release() { releasePending = true; }

		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Step();
		}

		public static void Step()
		{
			frame++;
			foreach (var b in Behaviours().ToList())
				if (b.enabled && b is MonoBehaviour && started.Add(b)) Send(b, "Start");
			Pointer();
			Triggers();
			foreach (var b in Behaviours().ToList())
				if (b.enabled && started.Contains(b) && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "Update");
			foreach (var c in coroutines.ToList())
				if (!c.done && time >= c.resumeAt - Epsilon) Resume(c);
			coroutines.RemoveAll(c => c.done);
			foreach (var a in Behaviours().OfType<Animator>().ToList())
				if (a.enabled && a.endMessage != null && !a.fired && time >= a.enabledAt + a.length - Epsilon)
				{
					a.fired = true;
					a.gameObject.SendMessage(a.endMessage);
				}
			EndOfFrame();
		}

		static IEnumerable<Behaviour> Behaviours() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>());

		static void Pointer()
		{
			if (pressPending)
			{
				pressPending = false;
				held = true;
				pressed = HitTest(pointer);
				if (pressed) SendMouse(pressed, "OnMouseDown");
			}
			else if (held && !releasePending && pressed) SendMouse(pressed, "OnMouseDrag");
			if (releasePending)
			{
				releasePending = held = false;
				if (pressed) SendMouse(pressed, "OnMouseUp");
				pressed = null;
			}
		}

		static void SendMouse(GameObject target, string message)
		{
			if (!target.activeInHierarchy) return;
			foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
				if (b.enabled && !b.destroyed) Send(b, message);
		}

		static IEnumerable<BoxCollider> Colliders() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled && !c.destroyed);

		static (Vector3 min, Vector3 max) Box(BoxCollider c)
		{
			Vector3 s = c.transform.lossyScale, centre = c.transform.position + c.center;
			Vector3 half = new Vector3(Math.Abs(c.size.x * s.x) / 2, Math.Abs(c.size.y * s.y) / 2, 0);
			return (centre - half, centre + half);
		}

		/// <summary>The object whose enabled collider lies under the point: nearest the camera
		/// (lowest z), then the newest.</summary>
		public static GameObject HitTest(Vector3 point)
		{
			GameObject best = null;
			float bestZ = 0;
			foreach (var c in Colliders())
			{
				var (min, max) = Box(c);
				if (point.x < min.x || point.x > max.x || point.y < min.y || point.y > max.y || min.x == max.x || min.y == max.y) continue;
				if (best == null || min.z < bestZ || (min.z == bestZ && c.gameObject.id > best.id))
				{
					best = c.gameObject;
					bestZ = min.z;
				}
			}
			return best;
		}

		/// <summary>
		/// Any two overlapping enabled box colliders count as touching, compared in x and y only,
		/// and both get OnTriggerEnter. Unity sends it only when one collider is a trigger and a
		/// rigidbody takes part, and it also sends OnTriggerStay and OnTriggerExit, which never
		/// happen here.
		/// </summary>
		static void Triggers()
		{
			var list = Colliders().ToList();
			var now = new HashSet<(int, int)>();
			var entered = new List<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < list.Count; i++)
				for (int j = i + 1; j < list.Count; j++)
				{
					var (a, b) = (Box(list[i]), Box(list[j]));
					if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y)
					{
						var key = (list[i].id, list[j].id);
						now.Add(key);
						if (!touching.Contains(key)) entered.Add((list[i], list[j]));
					}
				}
			touching = now;
			foreach (var (a, b) in entered)
			{
				SendAll(a.gameObject, "OnTriggerEnter", b);
				SendAll(b.gameObject, "OnTriggerEnter", a);
			}
		}

		internal static void SendAll(GameObject target, string message, params object[] args)
		{
			foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) Send(b, message, args);
		}

		/// <summary>Calls the named method of the behaviour, private ones too; an IEnumerator one
		/// runs as a coroutine. An exception is logged, as the engine's console would show it.</summary>
		internal static void Send(Behaviour target, string message, params object[] args)
		{
			var method = Find(target.GetType(), message, args.Length);
			if (method == null) return;
			try
			{
				if (method.Invoke(target, args) is IEnumerator routine && target is MonoBehaviour mb) Start(mb, routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			for (; type != null; type = type.BaseType)
				foreach (var m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) return m;
			return null;
		}

		static void LogException(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { c.done = true; LogException(e); return; }
			c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : FrameTime / 2);
		}

		internal static void Stop(Func<Coroutine, bool> which)
		{
			foreach (var c in coroutines)
				if (which(c)) c.done = true;
		}

		internal static void Destroy(Object target, float delay)
		{
			if (target) destroyQueue.Add((target, time + delay));
		}

		static void EndOfFrame()
		{
			foreach (var d in destroyQueue.Where(d => d.at <= time + Epsilon).ToList())
			{
				destroyQueue.Remove(d);
				if (d.target is Component c)
				{
					c.gameObject.components.Remove(c);
					MarkDestroyed(c);
				}
				else if (d.target is GameObject g)
				{
					g.transform.parent = null;
					foreach (var o in Tree(g)) { objects.Remove(o); MarkDestroyed(o); }
				}
			}
			if (pendingScene is int n)
			{
				pendingScene = null;
				Clear();
				SceneManagement.SceneManager.Loader?.Invoke(n);
			}
		}

		static void MarkDestroyed(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g) foreach (var c in g.components) c.destroyed = true;
			Stop(c => c.owner.destroyed);
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform)
				foreach (var o in Tree(child.gameObject)) yield return o;
		}
	}
}
