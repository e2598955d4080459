// Stand-in for the Unity engine (UnityEngine): time, input, prefs, physics, assets and the other services the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		/// <summary>Real seconds since launch: unscaled, and still counting while the game is in the background.</summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
		/// <summary>
		/// The result stays below max except through float rounding, while Unity's float Range can
		/// return max itself.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory and are lost when the process ends or Host.Reset runs,
		/// while Unity saves prefs to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static string GetString(string key, string defaultValue = "") => strings.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetString(string key, string value) => strings[key] = value;
		public static void DeleteAll() { ints.Clear(); strings.Clear(); }
	}

	public static class Application
	{
		public static readonly List<string> openedUrls = new List<string>();
		public static string identifier => "com.example.trucktrain";
		public static string productName => "Truck Train";
		public static string companyName => "Example Studio";
		public static bool isEditor => false;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

		/// <summary>
		/// The URL is only recorded and logged, while Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url)
		{
			openedUrls.Add(url);
			Debug.Log("[open url] " + url);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Print(message?.ToString());

		public static void LogError(object message)
		{
			Host.errors.Add(message?.ToString());
			Host.Print("[error] " + message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>
	/// Every collider here is an axis-aligned box at the object's position, with rotation and scale
	/// ignored, while in Unity Collider is only the base of shaped colliders and has no size.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal bool Contains(Vector3 p) => Math.Abs(p.x - transform.position.x) < size.x / 2 && Math.Abs(p.y - transform.position.y) < size.y / 2 && Math.Abs(p.z - transform.position.z) < size.z / 2;

		internal bool Overlaps(Collider o) => Math.Abs(o.transform.position.x - transform.position.x) < (size.x + o.size.x) / 2
			&& Math.Abs(o.transform.position.y - transform.position.y) < (size.y + o.size.y) / 2
			&& Math.Abs(o.transform.position.z - transform.position.z) < (size.z + o.size.z) / 2;

		// Distance along a unit direction at which the ray enters the box, or -1 when it misses.
		internal float Enter(Vector3 origin, Vector3 dir)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] c = { transform.position.x, transform.position.y, transform.position.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (Math.Abs(o[i] - c[i]) >= h[i]) return -1f;
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1f;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var dir = direction.normalized;
			foreach (var go in Host.objects)
			{
				var col = go.GetComponent<Collider>();
				if (!col || !go.activeInHierarchy || col.Contains(origin)) continue;
				float d = col.Enter(origin, dir);
				if (d >= 0 && d <= maxDistance && (hitInfo.collider is null || d < hitInfo.distance))
					hitInfo = new RaycastHit { collider = col, distance = d, point = origin + dir * d };
			}
			return !(hitInfo.collider is null);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets the flag and no sound plays, so isPlaying stays true until Stop, while
		/// Unity's turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; } = new Material();
	}

	public static class Resources
	{
		// A file named after the path in Resources/ beside the program stands for the asset: a GameObject outside the scene.
		public static Object Load(string path)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(dir) && Directory.GetFiles(dir, path + ".*").Length > 0 ? new GameObject(path, false) : null;
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		/// <summary>
		/// The text stays null until Finish runs, which Host does when a coroutine that yielded
		/// this object resumes, while Unity's text can be read once isDone is true.
		/// </summary>
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone => request.IsCompleted;

		public WWW(string url)
		{
			try { request = client.GetStringAsync(url); }
			catch (Exception e) { request = Task.FromException<string>(e); }
		}

		internal void Finish()
		{
			if (text != null || error != null) return;
			try { text = request.GetAwaiter().GetResult(); }
			catch (Exception e) { error = e.Message; text = string.Empty; }
		}
	}
}
