// Stand-in for the Unity engine (UnityEngine): objects, components and the script life cycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => (!a && !b) || ReferenceEquals(a, b) && a;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>
		/// Only GameObjects can be copied here: passing a component throws as if it were null,
		/// whereas Unity clones the component's whole GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (!(original is GameObject go))
				throw new ArgumentException("The Object you want to instantiate is null.");
			var clone = go.CloneTree(null);
			Host.Awaken(clone);
			return clone;
		}

		public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);

		/// <summary>
		/// This stub flags any GameObject, child or root; Unity keeps only root objects and warns
		/// when given a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			go.dontDestroyOnLoad = true;
		}

		public static T FindObjectOfType<T>(bool includeInactive) where T : Object
		{
			foreach (var go in Host.objects.ToArray())
				if (includeInactive || go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is T t) return t;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool dontDestroyOnLoad;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject => this;

		public GameObject(string name, params Type[] components) : this(name, true, components) { }

		internal GameObject(string name, bool inScene, params Type[] types)
		{
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) Host.objects.Add(this);
			foreach (var t in types)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Host.ActiveChanged(this, value);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t) return t;
			return default;
		}

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default;
			var own = GetComponent<T>();
			if (own != null) return own;
			foreach (var child in transform.children)
			{
				var found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default;
		}

		/// <summary>
		/// Inactive parents are searched too, whereas Unity's GetComponentInParent skips inactive
		/// GameObjects unless includeInactive is true.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			var own = GetComponent<T>();
			return own != null || transform.parent is null ? own : transform.parent.gameObject.GetComponentInParent<T>();
		}

		/// <summary>
		/// Only exact names match, whereas Unity also reads a name containing '/' as a path down
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.Find(go => go.name == name && go.activeInHierarchy);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour mb && Host.Call(mb, methodName, value, out _))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>
		/// The copy keeps position, scale, activity and tag but not localEulerAngles, which Unity
		/// copies. Components are shallow copies whose fields still point at the original objects,
		/// whereas Unity points references inside the copied hierarchy at the copies.
		/// </summary>
		internal GameObject CloneTree(Transform parent)
		{
			var clone = new GameObject(parent is null ? name + "(Clone)" : name, true, transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			clone.activeSelf = activeSelf;
			clone.tag = tag;
			clone.transform.SetParent(parent);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			foreach (var c in components)
			{
				if (c is Transform) continue;
				var copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (var child in transform.children.ToArray())
				child.gameObject.CloneTree(clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);

		internal virtual Component Copy()
		{
			var copy = (Component)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			// Parent scale is ignored as well: under a parent scaled 2, a child at local z 1 sits
			// 1 unit beyond it, where Unity places it 2 units beyond.
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		public Transform parent { get => parentTransform; set => SetParent(value); }

		public void SetParent(Transform newParent)
		{
			var world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		/// <summary>Turns a local direction to world space: this transform's rotation (z, then x, then y, in degrees, as
		/// Unity applies Euler angles), then its parents'. Positions of children do not follow a parent's rotation.</summary>
		public Vector3 TransformDirection(Vector3 d)
		{
			double r = Math.PI / 180, x = localEulerAngles.x * r, y = localEulerAngles.y * r, z = localEulerAngles.z * r;
			d = new Vector3((float)(d.x * Math.Cos(z) - d.y * Math.Sin(z)), (float)(d.x * Math.Sin(z) + d.y * Math.Cos(z)), d.z);
			d = new Vector3(d.x, (float)(d.y * Math.Cos(x) - d.z * Math.Sin(x)), (float)(d.y * Math.Sin(x) + d.z * Math.Cos(x)));
			d = new Vector3((float)(d.x * Math.Cos(y) + d.z * Math.Sin(y)), d.y, (float)(d.z * Math.Cos(y) - d.x * Math.Sin(y)));
			return parentTransform is null ? d : parentTransform.TransformDirection(d);
		}
	}

	public class RectTransform : Transform
	{
		// The canvas is taken as unscaled with its anchors at the bottom-left corner of the screen.
		public Vector2 anchoredPosition { get => position; set => position = new Vector3(value.x, value.y, position.z); }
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
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
					Host.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		public static void print(object message) => Debug.Log(message);

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int steppedAt;
		internal bool done;
	}
}
