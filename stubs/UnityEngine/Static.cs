// Stand-in for the Unity engine's static services, not the engine: time, scene loading, player
// preferences kept in memory or in the plain text file the host names, input set by the host, and
// logging to standard output. Left out: real devices, rendering (a screenshot is a blank file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1, fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene goes at the end of the frame (Engine.EndFrame), then the host builds the new one.</summary>
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }

		public static void OpenURL (string url) { Debug.Log ("OpenURL: " + url); }

		/// <summary>No renderer: writes a blank file of that name.</summary>
		public static void CaptureScreenshot (string filename, int superSize)
		{
			File.WriteAllBytes (filename, new byte[0]);
			Debug.Log ("Screenshot saved: " + filename);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		static string file;

		public static int GetInt (string key, int defaultValue = 0) { object v; return prefs.TryGetValue (key, out v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { prefs [key] = value; Save (); }
		public static string GetString (string key) { object v; return prefs.TryGetValue (key, out v) && v is string s ? s : ""; }
		public static void SetString (string key, string value) { prefs [key] = value; Save (); }
		public static void DeleteAll () { prefs.Clear (); Save (); }

		/// <summary>A line a key: the key, a tab, then the number, or the text in quotes.</summary>
		internal static void Open (string path)
		{
			file = path;
			prefs.Clear ();
			if (File.Exists (path))
				foreach (string[] kv in File.ReadAllLines (path).Select (l => l.Split (new[] { '\t' }, 2)))
					prefs [kv [0]] = kv [1].StartsWith ("\"") ? kv [1].Substring (1, kv [1].Length - 2) : (object)int.Parse (kv [1]);
		}

		static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, prefs.Select (kv => kv.Key + "\t" + (kv.Value is string ? "\"" + kv.Value + "\"" : kv.Value)));
		}
	}

	public enum KeyCode { None, K }

	/// <summary>Set by the host (Engine.Key, Click, Mouse, Tilt); keys, clicks and mouse moves last one frame.</summary>
	public static class Input
	{
		internal static KeyCode keyDown;
		internal static bool mouseDown;
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && key == keyDown; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static float GetAxis (string axisName) { float v; return axes.TryGetValue (axisName, out v) ? v : 0; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}
}
