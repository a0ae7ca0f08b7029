// Stand-in for the Unity engine (not Unity itself): the frame loop, scene loading and the small
// surface that the host (the start in example/, and the tests) drives: frames, input, the scene
// builder, what was printed and what the last frame drew.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
		internal static bool loading;
		internal static string levelToLoad;
		static int frame;

		/// <summary>Host: builds the named scene's objects; the engine then wakes them.</summary>
		public static Action<string> builder;
		/// <summary>Every line printed, in order.</summary>
		public static readonly List<string> printed = new List<string>();
		/// <summary>What the last frame drew, a line an item.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static bool quit;

		public static IEnumerable<GameObject> Live => objects.Where(o => o.live);

		public static void Print(string line)
		{
			printed.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Host: marks a built object as a prefab, which only Instantiate uses.</summary>
		public static void Prefab(GameObject go)
		{
			foreach (GameObject o in go.Tree())
			{
				o.prefab = true;
				objects.Remove(o);
			}
		}

		/// <summary>Every scene object goes, then the builder makes the named scene.</summary>
		public static void Load(string scene)
		{
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList())
				Remove(o);
			objects.Clear();
			coroutines.Clear();
			overlapping.Clear();
			destroying.Clear();
			levelToLoad = null;
			Print("scene: " + scene);
			loading = true;
			try { builder(scene); }
			finally { loading = false; }
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && o.live).ToList())
				o.Enter();
		}

		/// <summary>One frame of dt seconds: physics and triggers, Start, Update, coroutines, OnGUI,
		/// then the objects destroyed and the scene loaded during the frame.</summary>
		public static void Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (Rigidbody body in Live.SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
				body.Fall();
			Triggers();
			List<MonoBehaviour> scripts = Live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour s in scripts.Where(s => !s.started))
				if (s.enabled && s.gameObject.live && !s.destroyed)
				{
					s.started = true;
					s.Send("Start");
				}
			foreach (MonoBehaviour s in scripts)
				if (s.enabled && s.started && s.gameObject.live && !s.destroyed)
					s.Send("Update");
			foreach (Coroutine co in coroutines.ToList())
				if (coroutines.Contains(co) && co.frame <= frame && co.resumeAt <= Time.time)
					Resume(co);
			drawn.Clear();
			foreach (GUITexture t in Live.SelectMany(o => o.components.OfType<GUITexture>()).Where(t => t.enabled))
				drawn.Add($"guitexture {t.texture?.name} at {t.OnGUIScreen()}");
			foreach (MonoBehaviour s in Live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
				if (s.enabled && s.gameObject.live && !s.destroyed)
				{
					GUI.matrix = Matrix4x4.identity;
					s.Send("OnGUI");
				}
			foreach (Object o in destroying.ToList())
				if (!o.destroyed) Remove(o);
			destroying.Clear();
			frame++;
			if (levelToLoad != null) Load(levelToLoad);
		}

		/// <summary>Runs a coroutine to its next yield: null or a number waits a frame,
		/// WaitForSeconds that many scaled seconds.</summary>
		internal static void Resume(Coroutine co)
		{
			coroutines.Remove(co);
			try
			{
				if (!co.routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Print("exception in coroutine of " + co.owner.GetType().Name + ": " + e);
				return;
			}
			co.frame = frame + 1;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			coroutines.Add(co);
		}

		// A component comes into the scene active: Awake once, then OnEnable.
		internal static void Activate(Component c)
		{
			if (c is MonoBehaviour s)
			{
				if (!s.awoken)
				{
					s.awoken = true;
					s.Send("Awake");
				}
				if (s.enabled) s.Send("OnEnable");
			}
			if (c is AudioSource a && a.playOnAwake) a.Play();
		}

		// A component leaves: OnDisable, and its coroutines stop.
		internal static void Deactivate(Component c)
		{
			if (c is MonoBehaviour s)
			{
				if (s.enabled) s.Send("OnDisable");
				coroutines.RemoveAll(co => co.owner == s);
			}
		}

		static void Remove(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (GameObject o in go.Tree().ToList())
				{
					if (o.live)
						foreach (Component c in o.components) Deactivate(c);
					o.destroyed = true;
					objects.Remove(o);
				}
				go.transform.SetParent(null);
			}
			else if (obj is Component c)
			{
				if (c.gameObject.live) Deactivate(c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		// OnTriggerEnter on both objects when a collider starts to overlap a trigger.
		static void Triggers()
		{
			List<Collider> colliders = Live.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			var bounds = colliders.Select(c => c.Bounds()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					var (amin, amax) = bounds[i];
					var (bmin, bmax) = bounds[j];
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z)
						continue;
					now.Add((a, b));
					if (overlapping.Contains((a, b)) || overlapping.Contains((b, a))) continue;
					foreach (var (self, other) in new[] { (a, b), (b, a) })
						foreach (MonoBehaviour s in self.gameObject.components.OfType<MonoBehaviour>().ToList())
							if (self.gameObject.live && !s.destroyed) s.Send("OnTriggerEnter", other);
				}
			overlapping = now;
		}
	}

	public static class Application
	{
		/// <summary>At the end of the frame every scene object goes and the named scene is built.</summary>
		public static void LoadLevel(string name) => Engine.levelToLoad = name;
		public static void OpenURL(string url) => Engine.Print("open url: " + url);
		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log: " + message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { Large, Small }

	/// <summary>The phone's loading spinner: nothing to show here.</summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static int sleepTimeout;
	}

	/// <summary>Saved settings, kept in a file so that a later run keeps them.</summary>
	public static class PlayerPrefs
	{
		/// <summary>Host: the file; null keeps the prefs in memory only.</summary>
		public static string file;
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (file != null && System.IO.File.Exists(file))
					foreach (string line in System.IO.File.ReadAllLines(file))
					{
						string[] p = line.Split('\t');
						values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[2];
					}
				return values;
			}
		}

		/// <summary>Host: forgets every pref.</summary>
		public static void DeleteAll() => values = new Dictionary<string, object>();

		public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);

		static void Set(string key, object value)
		{
			Values[key] = value;
			if (file != null)
				System.IO.File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
		}
	}
}
