// Stand-in for the Unity engine, which can't be had here: not Unity. Engine does the engine's part
// for the example and the tests (frames, keys, the end of objects and scene loading); the static
// classes below are the engine services that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Keys pressed and released for the next frame, set by the host before it.
		/// </summary>
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode> ();

		public static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode> ();

		/// <summary>
		/// Told the name of each scene that SceneManager.LoadScene loads; the host builds it.
		/// </summary>
		public static Action<string> BuildScene;

		internal static readonly List<GameObject> objects = new List<GameObject> ();

		internal static readonly List<(Object obj, float due)> pending = new List<(Object, float)> ();

		/// <summary>
		/// One frame: forces added last frame move the bodies, Start runs before a behaviour's first
		/// Update, then Update, the due Invoke timers, LateUpdate, and the end of what Destroy marked.
		/// </summary>
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = objects.Where (o => o.activeSelf).SelectMany (o => o.components).ToList ();
			foreach (var body in live.OfType<Rigidbody> ()) {
				body.Step ();
			}
			var behaviours = live.OfType<MonoBehaviour> ().ToList ();
			foreach (var b in behaviours.Where (Alive)) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (var b in behaviours.Where (Alive)) {
				Call (b, "Update");
			}
			foreach (var b in behaviours.Where (Alive)) {
				b.RunTimers ();
			}
			foreach (var b in behaviours.Where (Alive)) {
				Call (b, "LateUpdate");
			}
			foreach (var p in pending.Where (p => p.due <= Time.time).ToList ()) {
				pending.Remove (p);
				End (p.obj);
			}
			KeysDown.Clear ();
			KeysUp.Clear ();
		}

		/// <summary>
		/// A fresh start: no objects, no keys, cleared PlayerPrefs, time at 0 and scale 1.
		/// </summary>
		public static void Reset ()
		{
			EndScene ();
			KeysDown.Clear ();
			KeysUp.Clear ();
			BuildScene = null;
			Time.time = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll ();
		}

		internal static void EndScene ()
		{
			foreach (var o in objects.ToArray ()) {
				End (o);
			}
			pending.Clear ();
		}

		internal static void Enable (Component c, bool on)
		{
			if (on && !c.awoken) {
				c.awoken = true;
				Call (c, "Awake");
			}
			Call (c, on ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// Calls the named method, private ones too, with the value when it takes one.
		/// </summary>
		internal static bool Call (Component c, string method, object value = null)
		{
			var m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return false;
			}
			m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
			return true;
		}

		private static bool Alive (Component c)
		{
			return !c.destroyed && c.gameObject.activeSelf;
		}

		private static void End (Object o)
		{
			o.destroyed = true;
			if (o is GameObject g) {
				objects.Remove (g);
				g.transform.parent = null;
				while (g.transform.childCount > 0) {
					End (g.transform.GetChild (0).gameObject);
				}
				foreach (var c in g.components) {
					c.destroyed = true;
					Ended (c);
				}
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
				Ended (c);
			}
		}

		/// <summary>
		/// OnDestroy reaches only what has woken.
		/// </summary>
		private static void Ended (Component c)
		{
			if (c.awoken) {
				Call (c, "OnDestroy");
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;

		public static float time;

		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		W,
		A,
		S,
		D,
		UpArrow,
		Space
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.KeysDown.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return Engine.KeysUp.Contains (key);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			return prefs.TryGetValue (key, out var v) && v is int i ? i : 0;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static string GetString (string key)
		{
			return prefs.TryGetValue (key, out var v) && v is string s ? s : "";
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random ();

		/// <summary>
		/// The int overload excludes max.
		/// </summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	/// <summary>
	/// There is no browser here: the address is printed.
	/// </summary>
	public static class Application
	{
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Ends the current scene's objects and hands the name to the host, which builds that scene.
		/// </summary>
		public static void LoadScene (string sceneName)
		{
			Engine.EndScene ();
			Engine.BuildScene?.Invoke (sceneName);
		}
	}
}
