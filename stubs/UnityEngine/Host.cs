// Stand-in for the UnityEngine engine (its player loop): the scene, the frame loop in the
// engine's order, Invoke, coroutines, delayed Destroy and level loading, plus the few host-side
// calls that the engine itself lacks (Host.Step, Host.Prefab, Host.SceneBuilder, Host.Reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer { public string method; public float at; }
		internal class Routine { public IEnumerator body; public float waitUntil; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static bool inFrame;
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static int pendingLevel = -1;

		/// <summary>The host's scene builder: Application.LoadLevel hands it the level's index.</summary>
		public static Action<int> SceneBuilder;

		/// <summary>Keeps a built object out of the scene as a prefab: not found, not updated.</summary>
		public static GameObject Prefab (GameObject go) { go.isPrefab = true; return go; }

		/// <summary>Empties the scene and the engine's state: time, input, GUI and logs.</summary>
		public static void Reset ()
		{
			roots.Clear(); destroys.Clear(); pendingLevel = -1; SceneBuilder = null; Physics.touching.Clear();
			Time.Reset(); Input.Reset(); GUI.Reset(); Application.loadedLevel = 0; Application.quit = false;
			Debug.logs.Clear(); AudioSource.played.Clear(); Handheld.vibrations = 0; AudioListener.volume = 1;
		}

		internal static IEnumerable<GameObject> SceneObjects ()
		{
			var all = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) if (!r.isPrefab && !r.destroyed) Collect(r, all);
			return all;
		}
		static void Collect (GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform c in g.transform.children) if (!c.destroyed) Collect(c.gameObject, all);
		}

		static List<Behaviour> Live ()
		{
			var list = new List<Behaviour>();
			foreach (GameObject g in SceneObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is Behaviour && !c.destroyed) list.Add((Behaviour)c);
			return list;
		}

		/// <summary>Steps the given number of frames of dt seconds each (unscaled).</summary>
		public static void Step (int frames = 1, float dt = 1f / 60f)
		{
			for (int i = 0; i < frames; i++) Frame(dt);
		}

		/// <summary>Steps frames until the given seconds of unscaled time have gone.</summary>
		public static void Run (float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		static void Frame (float dt)
		{
			inFrame = true;
			Time.Advance(dt);
			Input.BeginFrame();
			foreach (Behaviour b in Live()) Awaken(b);
			foreach (Behaviour b in Live())
				if (!b.started && b.enabled) { b.started = true; Send(b, "Start"); }
			Physics.Step();
			Call("Update");
			foreach (Behaviour b in Live())
			{
				var m = b as MonoBehaviour;
				if (m == null) continue;
				foreach (Timer t in m.invokes.ToArray())
					if (t.at <= Time.time && m.invokes.Contains(t))
					{
						m.invokes.Remove(t);
						Send(m, t.method);
					}
				foreach (Routine r in m.routines.ToArray())
					if (r.waitUntil <= Time.time) Advance(m, r);
			}
			Animation.StepAll(Live());
			Call("LateUpdate");
			GUI.BeginFrame();
			// A lower depth is in front and takes the click first; equal depths keep scene order.
			var guis = Live().FindAll(b => b.started && b.enabled && HasMessage(b, "OnGUI")).OrderBy(GUI.DepthOf);
			foreach (Behaviour b in guis) { GUI.BeginBehaviour(b); Send(b, "OnGUI"); GUI.EndBehaviour(b); }
			GUI.EndFrame();
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			if (releaseMouse) { releaseMouse = false; Input.SetMouse(Input.mousePosition, false); }
			inFrame = false;
			if (pendingLevel >= 0) Load();
		}

		static bool releaseMouse;

		/// <summary>A tap at a GUI point (pixels from the top left) in the next frame: GUI.Button
		/// takes it, and the mouse is down there for that frame.</summary>
		public static void Click (float x, float y)
		{
			GUI.click = new Vector2(x, y);
			Input.SetMouse(new Vector3(x, Screen.height - y, 0), true);
			releaseMouse = true;
		}

		/// <summary>Sends OnDrawGizmos, as the editor does; Gizmos.drawn holds what was drawn.</summary>
		public static void DrawGizmos ()
		{
			Gizmos.drawn.Clear();
			foreach (Behaviour b in Live()) Send(b, "OnDrawGizmos");
		}

		static void Call (string message)
		{
			foreach (Behaviour b in Live())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, message);
		}

		internal static void Awaken (Component c)
		{
			var b = c as Behaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		internal static void Advance (MonoBehaviour owner, Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) { owner.routines.Remove(r); return; }
				var w = r.body.Current as WaitForSeconds;
				r.waitUntil = w != null ? Time.time + w.seconds : Time.time + 1e-6f;
			}
			catch (Exception e) { owner.routines.Remove(r); Debug.LogException(e); }
		}

		static bool HasMessage (object target, string method)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		// A message by name, as the engine sends it; an exception is logged and the frame goes on.
		internal static void Send (Component target, string method, params object[] args)
		{
			MethodInfo m = null;
			foreach (MethodInfo c in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (c.Name == method && c.GetParameters().Length == args.Length && (m == null || m.DeclaringType.IsAssignableFrom(c.DeclaringType))) m = c;
			if (m == null) return;
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void ScheduleDestroy (Object obj, float at) { destroys.Add(new KeyValuePair<Object, float>(obj, at)); }

		static void DestroyNow (Object obj)
		{
			var g = obj as GameObject;
			if (g != null)
			{
				foreach (GameObject o in new List<GameObject>(Descendants(g))) { o.destroyed = true; foreach (Component c in o.components) c.destroyed = true; }
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); else roots.Remove(g);
				return;
			}
			var comp = obj as Component;
			if (comp != null) { comp.destroyed = true; comp.gameObject.components.Remove(comp); }
		}
		static IEnumerable<GameObject> Descendants (GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children) foreach (GameObject d in Descendants(c.gameObject)) yield return d;
		}

		internal static void RequestLoad (int level) { pendingLevel = level; if (!inFrame) Load(); }

		static void Load ()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject r in roots.ToArray()) if (!r.keepOnLoad && !r.isPrefab) DestroyNow(r);
			destroys.Clear();
			Application.loadedLevel = level;
			Debug.Log("LoadLevel " + level);
			if (SceneBuilder != null) SceneBuilder(level);
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;
		internal static void Advance (float dt)
		{
			deltaTime = dt * timeScale; time += deltaTime;
		}
		internal static void Reset () { time = 0; deltaTime = 0; timeScale = 1; }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>Set by the host; the game was made for phones.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>True once the game has called Quit.</summary>
		public static bool quit;
		public static void LoadLevel (int index) { Host.RequestLoad(index); }
		public static void Quit () { quit = true; Debug.Log("Application.Quit"); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Debug
	{
		/// <summary>What the game logged, for the host to read.</summary>
		public static readonly List<string> logs = new List<string>();
		public static void Log (object message) { logs.Add(Convert.ToString(message)); }
		public static void LogException (Exception e) { Log("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim()); }
		public static void DrawLine (Vector3 a, Vector3 b, Color c) {}
		public static void DrawRay (Vector3 a, Vector3 d, Color c) {}
	}

	// Values are kept in a file (UNITY_PREFS, or prefs.txt in the working folder), a line a key.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		public static string path = Environment.GetEnvironmentVariable("UNITY_PREFS") ?? "prefs.txt";

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (System.IO.File.Exists(path))
					foreach (string line in System.IO.File.ReadAllLines(path))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return values;
			}
		}
		public static void SetString (string key, string value) { Values[key] = value; }
		public static string GetString (string key) { return GetString(key, ""); }
		public static string GetString (string key, string def) { string v; return Values.TryGetValue(key, out v) ? v : def; }
		public static void SetInt (string key, int value) { Values[key] = value.ToString(); }
		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int def) { string v; int i; return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : def; }
		public static bool HasKey (string key) { return Values.ContainsKey(key); }
		public static void Save ()
		{
			var lines = new List<string>();
			foreach (var p in Values) lines.Add(p.Key + "=" + p.Value);
			System.IO.File.WriteAllLines(path, lines);
		}
		/// <summary>Forgets what was read, so the next call reads the file again.</summary>
		public static void Reload () { values = null; }
	}

	public static class Resources
	{
		/// <summary>The Resources folder: beside the program, where the game project copies it.</summary>
		public static string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load (string path, Type type)
		{
			if (!System.IO.Directory.Exists(folder)) return null;
			foreach (string f in System.IO.Directory.GetFiles(folder))
				if (System.IO.Path.GetFileNameWithoutExtension(f) == path)
					return new Texture2D(1, 1) { name = path };
			return null;
		}
	}

	public static class Handheld
	{
		public static int vibrations;
		public static void Vibrate () { vibrations++; Debug.Log("Handheld.Vibrate"); }
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {}
		public static void StartActivityIndicator () { Debug.Log("Handheld.StartActivityIndicator"); }
	}
	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }
}
