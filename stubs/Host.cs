// Stand-in for the Unity engine (UnityEngine): the host that loads scenes and runs the frames.
// The example and the tests drive it: run frames, press buttons, touch, send keys and focus, reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static List<Action> later = new List<Action>();
		static List<MonoBehaviour> building;
		static string pendingScene;
		static int frame;

		public static readonly List<string> log = new List<string>();
		public static readonly List<string> errors = new List<string>();
		public static bool echo = true;
		public static float step = 0.02f;
		public static string scene { get; private set; }
		internal static event Action resetting;

		public static void RegisterScene(string name, Action build) => builders[name] = build;

		/// <summary>Loads a scene at once, as the player does at launch.</summary>
		public static void Load(string name)
		{
			foreach (var go in objects.ToArray())
				if (go.transform.parent is null && !go.dontDestroyOnLoad) DestroyNow(go);
			scene = name;
			Print("[scene] " + name);
			building = new List<MonoBehaviour>();
			// A name that was never registered throws KeyNotFoundException out of Load after the
			// old scene's objects are already gone, while Unity only logs an error for an unknown
			// scene and keeps the current one.
			builders[name]();
			var built = building;
			building = null;
			foreach (var mb in built)
				if (mb && mb.gameObject.activeInHierarchy && !mb.awoken) Awake(mb);
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / step); i < n; i++) Frame();
		}

		public static void Frame()
		{
			frame++;
			// Every frame lasts exactly step seconds of real time, while Unity's deltaTime follows
			// the real length of each frame.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			var answers = later;
			later = new List<Action>();
			foreach (var answer in answers) Guard(answer);
			foreach (var mb in Behaviours())
				if (!mb.started && mb.enabled && mb.awoken)
				{
					mb.started = true;
					if (Call(mb, "Start", null, out var result) && result is IEnumerator routine) StartCoroutine(mb, routine);
				}
			foreach (var mb in Behaviours())
				if (mb.started && mb.enabled) Call(mb, "Update");
			// Triggers are checked after Update here, while Unity reports trigger contacts in its
			// physics step, before Update.
			Triggers();
			foreach (var c in coroutines.ToArray())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.steppedAt != frame && Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var inv in invokes.ToArray())
				if (inv.at <= Time.time)
				{
					invokes.Remove(inv);
					if (inv.owner) Call(inv.owner, inv.method);
				}
			foreach (var d in destroys.ToArray())
				if (d.at <= Time.time)
				{
					destroys.Remove(d);
					DestroyNow(d.target);
				}
			Input.touches.Clear();
			Input.keysUp.Clear();
			if (pendingScene != null)
			{
				var name = pendingScene;
				pendingScene = null;
				Load(name);
			}
		}

		/// <summary>Presses the named button that is active and interactable; false when there is none.</summary>
		public static bool Click(string name)
		{
			var button = objects.Where(go => go.name == name && go.activeInHierarchy).Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b && b.interactable);
			if (!button) return false;
			Guard(button.onClick.Invoke);
			return true;
		}

		public static void Focus(bool focus)
		{
			foreach (var mb in Behaviours()) Call(mb, "OnApplicationFocus", focus);
		}

		/// <summary>The player leaves the game for a while and comes back: in the background no frame runs and game
		/// time stands still, as on a phone; only real time passes.</summary>
		public static void Away(float seconds)
		{
			// Only focus changes are sent, while Unity on a phone also calls OnApplicationPause
			// when the game goes to the background and comes back.
			Focus(false);
			Time.realtimeSinceStartup += seconds;
			Focus(true);
		}

		public static void Touch(TouchPhase phase, float x, float y, int finger = 0) => Input.touches.Add(new Touch { fingerId = finger, phase = phase, position = new Vector2(x, y) });
		public static void KeyUp(KeyCode key) => Input.keysUp.Add(key);

		/// <summary>The active objects that are not scaled to nothing, with their texts, one a line, indented under their parents.</summary>
		public static string Look()
		{
			var lines = new List<string>();
			void Add(GameObject go, int depth)
			{
				if (!go.activeSelf || go.transform.localScale.x == 0) return;
				var text = go.GetComponent<Text>();
				lines.Add(new string(' ', depth * 2) + go.name + (text && text.text != "" ? ": " + text.text : ""));
				foreach (var child in go.transform.children) Add(child.gameObject, depth + 1);
			}
			foreach (var go in objects.Where(o => o.transform.parent is null).ToArray()) Add(go, 0);
			return string.Join(Environment.NewLine, lines);
		}

		public static void Reset()
		{
			foreach (var go in objects.ToArray()) go.destroyed = true;
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			builders.Clear();
			touching.Clear();
			later.Clear();
			log.Clear();
			errors.Clear();
			Application.openedUrls.Clear();
			Input.touches.Clear();
			Input.keysUp.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			RenderSettings.skybox = new Material();
			pendingScene = scene = null;
			frame = 0;
			resetting?.Invoke();
		}

		internal static void Print(string line)
		{
			log.Add(line);
			if (echo) Console.WriteLine(line);
		}

		/// <summary>Runs a stand-in service's answer on the next frame, as the real SDKs answer asynchronously.</summary>
		internal static void Later(Action answer) => later.Add(answer);

		internal static void LoadLater(string name) => pendingScene = name;

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (building != null) building.Add(mb);
			else if (c.gameObject.activeInHierarchy) Awake(mb);
		}

		internal static void Awaken(GameObject root)
		{
			if (!root.activeInHierarchy) return;
			foreach (var c in root.components.ToArray())
				if (c is MonoBehaviour mb && !mb.awoken) Awake(mb);
			foreach (var child in root.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (building != null) return;
			if (active)
			{
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb)
					{
						if (!mb.awoken) Awake(mb);
						else if (mb.enabled) Call(mb, "OnEnable");
					}
			}
			else
			{
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Call(mb, "OnDisable");
			}
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
		}

		internal static void Destroy(Object target, float delay)
		{
			if (target) destroys.Add((target, Time.time + delay));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void Call(MonoBehaviour mb, string name, object arg = null) => Call(mb, name, arg, out _);

		/// <summary>Calls a script's method by name, private ones too; an exception is logged and the frame goes on.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg, out object result)
		{
			result = null;
			var method = Method(mb.GetType(), name, arg == null ? 0 : 1) ?? (arg == null ? null : Method(mb.GetType(), name, 0));
			if (method == null) return false;
			try { result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		static MethodInfo Method(Type type, string name, int count)
		{
			if (methods.TryGetValue((type, name, count), out var found)) return found;
			for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
			return methods[(type, name, count)] = found;
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.LogError(e); }
		}

		static void Awake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && mb) Call(mb, "OnEnable");
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();

		static bool Ready(Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForSeconds _: return Time.time >= c.resumeAt;
				// Finish blocks until the request completes or hits the client's 10-second
				// timeout, so the whole frame stalls, while Unity's WWW downloads without holding
				// up frames.
				case WWW www: www.Finish(); return true;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}

		static void Step(Coroutine c)
		{
			c.steppedAt = frame;
			while (c.stack.Count > 0)
			{
				var top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogError(e);
					break;
				}
				if (!more)
				{
					c.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					c.stack.Push(nested);
					continue;
				}
				c.wait = top.Current;
				if (c.wait is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				return;
			}
			c.done = true;
		}

		static void Triggers()
		{
			var colliders = objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Collider>()).Where(c => c).ToList();
			foreach (var trigger in colliders.Where(c => c.isTrigger))
				foreach (var other in colliders)
				{
					var pair = (trigger, other);
					// Any overlapping pair that includes a trigger counts here, with no Rigidbody
					// needed as Unity requires, and a pair that separates gets no OnTriggerExit.
					// When both colliders are triggers, the pair is met in both orders, so each
					// side gets OnTriggerEnter twice.
					if (other == trigger || !trigger.Overlaps(other)) touching.Remove(pair);
					else if (touching.Add(pair))
					{
						trigger.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
						other.gameObject.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
					}
				}
		}

		static void DestroyNow(Object target)
		{
			if (!target) return;
			if (target is GameObject go)
			{
				if (go.activeInHierarchy) ActiveChanged(go, false);
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				foreach (var c in go.components) c.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (target is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
			}
			target.destroyed = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Host.LoadLater(sceneName);
	}
}
