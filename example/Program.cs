// The start: does the Unity player's part for this game. It builds the scenes (Scenes.cs), loads
// scene 0, then reads one command a line from standard input until its end (README.md lists them).
// PlayerPrefs are kept in PlayerPrefs.txt in the working directory, as the player keeps them.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Engine.PrefsFile ("PlayerPrefs.txt");
		Scenes.Start ();
		string line;
		// A null from ReadLine means the end of input; each line runs on its own.
		while ((line = Console.ReadLine ()) != null)
			Host.Run (line);
	}
}

public static class Host
{
	public const float Frame = 1 / 30f;

	public static void Run (string line)
	{
		// Text after the first '#' is dropped. A token is either a double-quoted run, which keeps
		// its spaces and loses its quotes, or a run of non-space characters: call "Main Camera"
		// Fire # x gives call, Main Camera, Fire.
		string[] a = Regex.Matches (line.Split ('#') [0], "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
		if (a.Length == 0) return;
		// Only the filter's exception types are caught and printed with the line: a missing token,
		// bad number text, an unknown key or object name, or a missing member.
		try {
			switch (a [0]) {
			// load, call, touch and part end with Engine.EndFrame; otherwise frames pass only
			// through wait.
			case "load": Application.LoadLevel (int.Parse (a [1])); Engine.EndFrame (); break;
			case "call": Call (Object (a [1]), a [2], a.Length > 3 ? a [3] : null); break;
			case "wait": Wait (float.Parse (a [1])); break;
			case "key": Engine.Key ((KeyCode)Enum.Parse (typeof (KeyCode), a [1])); break;
			case "click": Engine.Click (float.Parse (a [1]), float.Parse (a [2])); break;
			case "mouse": Engine.Mouse (float.Parse (a [1]), float.Parse (a [2])); break;
			case "tilt": Engine.Tilt (new Vector3 (float.Parse (a [1]), float.Parse (a [2]), float.Parse (a [3]))); break;
			case "touch": if (!Engine.Touch (Object (a [1]), Object (a [2]))) Console.WriteLine ("no contact: a collider is missing, disabled or inactive"); Engine.EndFrame (); break;
			case "part": if (!Engine.Part (Object (a [1]), Object (a [2]))) Console.WriteLine ("no such contact"); Engine.EndFrame (); break;
			case "slide": ((Slider)Get (Object (a [1]), "Slider")).value = float.Parse (a [2]); break;
			case "get": Console.WriteLine (Show (Get (Object (a [1]), a [2]))); break;
			case "list":
				// Skip(1) leaves out the Transform, which GetComponents lists first.
				foreach (GameObject g in Engine.Active ())
					Console.WriteLine (Engine.Name (g) + ": " + string.Join (", ", g.GetComponents<Component> ().Skip (1).Select (c => c.GetType ().Name)));
				break;
			default: Console.WriteLine ("unknown command: " + a [0]); break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is MissingMemberException) {
			Console.WriteLine ("cannot do '" + line + "': " + e.Message);
		}
	}

	public static void Wait (float seconds)
	{
		// The count is seconds / Frame rounded to the nearest whole number: wait 1 runs 30 frames,
		// wait 0.1 runs 3, and anything under half a frame runs none.
		for (int i = (int)Math.Round (seconds / Frame); i > 0; i--)
			Engine.Frame (Frame);
	}

	static GameObject Object (string name)
	{
		return Engine.Find (name) ?? throw new ArgumentException ("no object named " + name);
	}

	/// <summary>What a UI button or an animation event does: the method (private too) of the object's component that has it.</summary>
	public static void Call (GameObject go, string method, string arg)
	{
		// The first MonoBehaviour in component order whose type has the method wins, so when two
		// components have it, the earlier one is called.
		Component c = go.GetComponents<MonoBehaviour> ().FirstOrDefault (b => Engine.Method (b.GetType (), method) != null);
		if (c == null) throw new MissingMemberException ("no component of " + go.name + " has " + method);
		MethodInfo m = Engine.Method (c.GetType (), method);
		// Every parameter gets the same single argument, and a method without parameters ignores
		// it.
		object[] args = m.GetParameters ().Select (p => Parse (arg, p.ParameterType)).ToArray ();
		try {
			// An IEnumerator result does nothing until it is run, so it is started as a coroutine
			// on the chosen component.
			if (m.Invoke (c, args) is IEnumerator routine)
				((MonoBehaviour)c).StartCoroutine (routine);
		} catch (TargetInvocationException e) {
			// The method's own exception arrives wrapped; the inner one goes to Engine.Report, and
			// the frame still ends below.
			Engine.Report (e.InnerException);
		}
		Engine.EndFrame ();
	}

	static object Parse (string arg, Type type)
	{
		if (arg == null) throw new ArgumentException ("an argument is needed");
		// A GameObject parameter takes the object of that name; any other type goes through
		// Convert.ChangeType, so "3" gives an int 3.
		return type == typeof (GameObject) ? Object (arg) : Convert.ChangeType (arg, type);
	}

	/// <summary>active, position, or Component.member[.member...]; a member may be an indexer's key (Animator.Sword).</summary>
	public static object Get (GameObject go, string path)
	{
		if (path == "active") return go.activeSelf;
		if (path == "position") return go.transform.position;
		string[] parts = path.Split ('.');
		object value = go.GetComponents<Component> ().FirstOrDefault (c => c.GetType ().Name == parts [0]);
		if (value == null) throw new MissingMemberException (go.name + " has no " + parts [0]);
		foreach (string name in parts.Skip (1)) {
			Type t = value.GetType ();
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
			// A field wins over a property, and both win over a public string indexer:
			// Animation.RampDoorsOpen.length reads the indexer's AnimationState, then its length.
			FieldInfo f = t.GetField (name, all);
			PropertyInfo p = f == null ? t.GetProperty (name, all) : null;
			PropertyInfo indexer = t.GetProperty ("Item", new[] { typeof (string) });
			if (f != null) value = f.GetValue (value);
			else if (p != null) value = p.GetValue (value);
			else if (indexer != null) value = indexer.GetValue (value, new object[] { name });
			else throw new MissingMemberException (t.Name + " has no " + name);
			// A null stops the walk and is returned without checking the remaining segments.
			if (value == null) break;
		}
		return value;
	}

	static string Show (object value)
	{
		if (value is Array a) return "[" + string.Join (", ", a.Cast<object> ().Select (Show)) + "]";
		// A destroyed UnityEngine.Object tests false, so it prints null like a real null.
		return value == null || value is UnityEngine.Object o && !o ? "null" : value.ToString ();
	}
}
