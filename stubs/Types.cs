// Stand-in for the game engine's value types, components and static helpers (Unity is not to be
// had here): only the members the game and its host call, working on the engine's virtual time.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	/// <summary>A placeholder image: the game's art is missing, so a sprite is only its name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	/// <summary>A placeholder sound: only its name and a length.</summary>
	public class AudioClip : Object
	{
		internal float length = 1f;
		public AudioClip(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
		public Color color = new Color(1, 1, 1, 1);
		public bool enabled = true;
	}

	/// <summary>Plays one animation: when it has run for length seconds after being enabled, its end
	/// event sends endMessage to its object, as the clip's event would.</summary>
	public class Animator : Behaviour
	{
		public float length = 1f;
		public string endMessage;
		internal double enabledAt;
		internal bool fired;

		internal override void Toggled(bool on)
		{
			enabledAt = Engine.time;
			fired = false;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;

		/// <summary>Plays the clip on an object of its own at the point; the object goes when the
		/// clip ends.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			var player = new GameObject("One shot audio");
			player.transform.position = position;
			var source = player.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Object.Destroy(player, clip.length);
		}
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>A box in x and y: the object's position plus center, size times its lossy scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component { }

	/// <summary>The screen is the world plane: screen points are world points.</summary>
	public class Camera : Component
	{
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.pointer;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Time
	{
		public static float deltaTime => Engine.FrameTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random(0);
		public static int Range(int min, int max) => generator.Next(min, max);
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	/// <summary>The game's sounds are missing: a load gives a blank clip named by its path.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type type) => type == typeof(AudioClip) ? new AudioClip(path) : null;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Set by the host: builds the scene of that build index once the old one is gone.</summary>
		public static Action<int> Loader;

		/// <summary>The scene is swapped at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
	}
}
