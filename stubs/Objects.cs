// Stand-in for the game engine's object model (Unity is not to be had here): objects,
// components, behaviours and the transform hierarchy, with only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>The object goes at the end of the frame; a GameObject takes its children along.</summary>
		public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => id;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (!Engine.loading && gameObject.activeInHierarchy) Toggled(value);
			}
		}

		/// <summary>Called when the behaviour becomes enabled and active, or stops being so.</summary>
		internal virtual void Toggled(bool on) => Engine.Send(this, on ? "OnEnable" : "OnDisable");
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null, 0);
		public Coroutine StartCoroutine(string methodName, object value) => StartCoroutine(methodName, value, 1);

		Coroutine StartCoroutine(string methodName, object value, int count)
		{
			var method = Engine.Find(GetType(), methodName, count) ?? throw new ArgumentException("Coroutine '" + methodName + "' couldn't be started");
			return StartCoroutine((IEnumerator)method.Invoke(this, count == 0 ? null : new[] { value }));
		}

		/// <summary>Stops every coroutine that runs on this behaviour.</summary>
		public void StopAllCoroutines() => Engine.Stop(c => c.owner == this);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal bool done;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);

		public T AddComponent<T>() where T : Component
		{
			foreach (RequireComponent need in Attribute.GetCustomAttributes(typeof(T), typeof(RequireComponent)))
				if (!components.Any(c => need.type.IsInstanceOfType(c))) Add((Component)Activator.CreateInstance(need.type));
			return (T)Add((T)Activator.CreateInstance(typeof(T)));
		}

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (!Engine.loading && c is Behaviour b && b.enabled && activeInHierarchy) b.Toggled(true);
			return c;
		}

		/// <summary>OnEnable or OnDisable runs down the hierarchy; deactivating stops the
		/// coroutines of the objects it hides.</summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			var before = Engine.Tree(this).Where(o => o.activeInHierarchy).ToList();
			active = value;
			if (Engine.loading) return;
			var affected = value ? Engine.Tree(this).Where(o => o.activeInHierarchy).ToList() : before;
			foreach (var o in affected)
				foreach (var b in o.components.OfType<Behaviour>().Where(b => b.enabled).ToList())
					b.Toggled(value);
			if (!value) Engine.Stop(c => affected.Contains(c.owner.gameObject));
		}

		public void SendMessage(string methodName) => Engine.SendAll(this, methodName);
		public void SendMessage(string methodName, object value) => Engine.SendAll(this, methodName, value);
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Vector3 local, scale = new Vector3(1, 1, 1);
		internal Vector3 euler;

		public bool hasChanged { get; set; }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// World position here is just the parent's world position plus the local offset,
			// unlike Unity, which also applies the parent's rotation and scale.
			get => parentTransform == null ? local : parentTransform.position + local;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Vector3 localPosition { get => local; set { local = value; hasChanged = true; } }
		public Vector3 localScale { get => scale; set { scale = value; hasChanged = true; } }
		/// <summary>
		/// Scales are multiplied componentwise down the chain with no regard to rotation, whereas
		/// Unity's value accounts for rotated parents.
		/// </summary>
		public Vector3 lossyScale => parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale);

		/// <summary>Angles read back between 0 and 360, as the engine gives them.</summary>
		public Vector3 localEulerAngles
		{
			get => new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
			set { euler = value; hasChanged = true; }
		}

		static float Wrap(float angle) => (angle % 360 + 360) % 360;

		/// <summary>
		/// Adds the angles straight onto the stored Euler angles, unlike Unity, which composes the
		/// rotation as a quaternion.
		/// </summary>
		public void Rotate(Vector3 eulers) => localEulerAngles = euler + eulers;

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Matches only a direct child's exact name, unlike Unity, where a name containing slashes
		/// is followed as a path down the hierarchy.
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}
}
