// Stand-in for the Unity engine's player loop, not Unity API: the host's side of the stand-in. The
// host hands in sceneBuilder, loads scene 0, runs frames and passes on input and contacts.
// Order of a frame: Start where due, FixedUpdate and physics in fixedDeltaTime steps of scaled time,
// Update (and the built-in components' own work), Invoke, coroutines, LateUpdate, then the end of
// the frame: destroyed objects go, and a level asked for is loaded.
// Left out: OnEnable / OnDisable, script execution order, physics shapes (the host starts and ends
// contacts), and messages the scripts do not use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Builds scene n, setting the fields as the scene file would: the host's part.</summary>
		public static Action<int> sceneBuilder;

		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>> ();
		static readonly List<Contact> contacts = new List<Contact> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static int pendingLevel = -1;
		static bool building;
		static int frameCount;
		static float fixedClock;
		static double clock;

		internal sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time, repeat;
		}

		sealed class Contact
		{
			public Collider a, b;
			public bool trigger;
		}

		/// <summary>The scene's active objects, in the order they were made.</summary>
		public static List<GameObject> Active () { return scene.FindAll (g => g.activeInHierarchy); }

		/// <summary>For the host: NAME[N] is the Nth object of that name in the scene's order, NAME the active one, else an inactive one.</summary>
		public static GameObject Find (string name)
		{
			Match m = Regex.Match (name, @"^(.+)\[(\d+)\]$");
			if (m.Success) return scene.FindAll (g => g.name == m.Groups [1].Value).ElementAtOrDefault (int.Parse (m.Groups [2].Value) - 1);
			return GameObject.Find (name) ?? scene.Find (g => g.name == name);
		}

		/// <summary>The object's name, with its [N] where the name is repeated: what Find takes back.</summary>
		public static string Name (GameObject go)
		{
			List<GameObject> same = scene.FindAll (g => g.name == go.name);
			return same.Count > 1 ? go.name + "[" + (same.IndexOf (go) + 1) + "]" : go.name;
		}

		/// <summary>Takes a built object out of the scene, as an asset that only Instantiate copies.</summary>
		public static GameObject Prefab (GameObject go)
		{
			scene.Remove (go);
			foreach (Transform t in go.transform.children) Prefab (t.gameObject);
			return go;
		}

		public static void LoadScene (int index)
		{
			foreach (GameObject go in scene.ToArray ())
				if (!go.transform.root.gameObject.keep) Kill (go);
			Application.loadedLevel = index;
			building = true;
			try {
				sceneBuilder (index);
			} finally {
				building = false;
			}
			foreach (GameObject go in scene.ToArray ())
				if (go.transform.parent == null) Wake (go);
		}

		public static void Frame (float seconds)
		{
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			float delta = Time.deltaTime = seconds * Time.timeScale;
			Time.time = (float)(clock += delta);
			foreach (MonoBehaviour mb in Behaviours ())
				if (mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Send (mb, "Start");
				}
			for (fixedClock += delta; fixedClock >= Time.fixedDeltaTime; fixedClock -= Time.fixedDeltaTime) {
				Time.deltaTime = Time.fixedDeltaTime;
				Tell ("FixedUpdate");
				Simulate ();
			}
			Time.deltaTime = delta;
			Tell ("Update");
			foreach (Invocation i in invokes.ToArray ())
				if (Time.time >= i.time && invokes.Contains (i)) {
					if (i.repeat > 0) i.time += i.repeat;
					else invokes.Remove (i);
					Send (i.owner, i.method);
				}
			foreach (Coroutine c in coroutines.ToArray ())
				if (c.lastFrame < frameCount && Time.time >= c.resumeAt && coroutines.Contains (c) && !Step (c))
					coroutines.Remove (c);
			Tell ("LateUpdate");
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
			Input.axes.Clear ();
			EndFrame ();
		}

		/// <summary>The end of a frame: objects destroyed by now go, then a level asked for is loaded.</summary>
		public static void EndFrame ()
		{
			Reap ();
			while (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene (level);
				Reap ();
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			foreach (GameObject go in scene.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour mb && !mb.destroyed) yield return mb;
		}

		static void Tell (string message)
		{
			foreach (GameObject go in scene.ToArray ())
				foreach (Component c in go.components.ToArray ()) {
					if (c.destroyed || !go.activeInHierarchy) continue;
					if (c is MonoBehaviour mb) {
						if (mb.enabled && mb.started) Send (mb, message);
					} else if (message == "Update" && !(c is Behaviour b && !b.enabled))
						c.Tick ();
				}
		}

		/// <summary>Awake for each behaviour of an active scene object not yet awake, children too.</summary>
		internal static void Wake (GameObject go)
		{
			if (building || !go.activeInHierarchy || !scene.Contains (go)) return;
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && !mb.awoken) {
					mb.awoken = true;
					Send (mb, "Awake");
				}
			foreach (Transform t in go.transform.children.ToArray ()) Wake (t.gameObject);
		}

		/// <summary>A method of that name on the type or a base, private too, as Unity finds messages.</summary>
		public static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				for (Type t = type; m == null && t != null; t = t.BaseType)
					methods [key] = m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name);
			return m;
		}

		/// <summary>Calls a message if the component has it; an exception is printed, as Unity's console shows it, and play goes on.</summary>
		internal static void Send (Component c, string message, object arg = null)
		{
			MethodInfo m = Method (c.GetType (), message);
			if (m == null) return;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		public static void Report (Exception e)
		{
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split ('\n') [0].Trim ());
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (Step (c)) coroutines.Add (c);
			return c;
		}

		static bool Step (Coroutine c)
		{
			c.lastFrame = frameCount;
			try {
				if (!c.routine.MoveNext ()) return false;
			} catch (Exception e) {
				Report (e);
				return false;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}

		/// <summary>Coroutines end with their object's deactivation or destruction.</summary>
		internal static void StopCoroutines () { coroutines.RemoveAll (c => !c.owner || !c.owner.gameObject.activeInHierarchy); }

		internal static void Schedule (MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add (new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static GameObject Root (Object o) { return (o as GameObject ?? ((Component)o).gameObject).transform.root.gameObject; }

		internal static void Destroy (Object obj, float t)
		{
			if (obj) doomed.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		static void Reap ()
		{
			foreach (KeyValuePair<Object, float> d in doomed.ToArray ())
				if (Time.time >= d.Value) {
					doomed.Remove (d);
					Kill (d.Key);
				}
		}

		static void Kill (Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject go) {
				foreach (Transform t in go.transform.children.ToArray ()) Kill (t.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.SetParent (null);
				scene.Remove (go);
			} else if (obj is Component c)
				c.gameObject.components.Remove (c);
			StopCoroutines ();
			invokes.RemoveAll (i => !i.owner);
			contacts.RemoveAll (k => !k.a || !k.b);
		}

		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject clone = Copy (src, map);
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component) CopyFields (p.Key, p.Value, map);
			clone.name = src.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Wake (clone);
			return map [original];
		}

		static GameObject Copy (GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (src.name, src.transform.GetType ()) { tag = src.tag, active = src.active };
			map [src] = go;
			map [src.transform] = go.transform;
			foreach (Component c in src.components)
				if (!(c is Transform)) map [c] = go.Attach (c.GetType ());
			foreach (Transform child in src.transform.children)
				Copy (child.gameObject, map).transform.SetParent (go.transform);
			return go;
		}

		/// <summary>
		/// Copies what Unity serializes (a script's public fields, all of a built-in component's state)
		/// and points references into the copied hierarchy at the copy's own parts.
		/// </summary>
		static void CopyFields (Object src, Object dst, Dictionary<Object, Object> map)
		{
			bool builtIn = src.GetType ().Assembly == typeof (Engine).Assembly;
			for (Type t = src.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined (typeof (NonSerializedAttribute), false) || f.IsInitOnly || !builtIn && !f.IsPublic) continue;
					object v = f.GetValue (src);
					Object mapped;
					if (v is Object o)
						f.SetValue (dst, map.TryGetValue (o, out mapped) ? mapped : o);
					else if (v is Array a) {
						Array copy = (Array)a.Clone ();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue (i) is Object e && map.TryGetValue (e, out mapped)) copy.SetValue (mapped, i);
						f.SetValue (dst, copy);
					} else if (v == null || v is string || f.FieldType.IsValueType)
						f.SetValue (dst, v);
				}
		}

		static bool Live (Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

		/// <summary>A Rigidbody falls and moves by its velocity, unless it touches a solid collider; triggers in touch get OnTriggerStay.</summary>
		static void Simulate ()
		{
			foreach (GameObject go in Active ()) {
				Rigidbody rb = go.GetComponent<Rigidbody> ();
				if (rb == null || rb.isKinematic || contacts.Exists (k => !k.trigger && (k.a.gameObject == go || k.b.gameObject == go))) continue;
				if (rb.useGravity) rb.velocity += Physics.gravity * Time.deltaTime;
				go.transform.position += rb.velocity * Time.deltaTime;
			}
			contacts.RemoveAll (k => !Live (k.a) || !Live (k.b));
			foreach (Contact k in contacts.ToArray ())
				if (k.trigger) {
					Message (k.a.gameObject, "OnTriggerStay", k.b);
					Message (k.b.gameObject, "OnTriggerStay", k.a);
				}
		}

		static void Message (GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour) Send (c, message, arg);
		}

		/// <summary>A contact begins: trigger messages when either collider is a trigger, else collision messages, to both objects.</summary>
		public static bool Touch (GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
			if (!Live (ca) || !Live (cb)) return false;
			Contact k = new Contact { a = ca, b = cb, trigger = ca.isTrigger || cb.isTrigger };
			contacts.Add (k);
			if (k.trigger) {
				Message (a, "OnTriggerEnter", cb);
				Message (b, "OnTriggerEnter", ca);
			} else {
				Message (a, "OnCollisionEnter", new Collision (cb));
				Message (b, "OnCollisionEnter", new Collision (ca));
			}
			return true;
		}

		public static bool Part (GameObject a, GameObject b)
		{
			Contact k = contacts.Find (c => c.a.gameObject == a && c.b.gameObject == b || c.a.gameObject == b && c.b.gameObject == a);
			if (k == null) return false;
			contacts.Remove (k);
			if (k.trigger) {
				Message (k.a.gameObject, "OnTriggerExit", k.b);
				Message (k.b.gameObject, "OnTriggerExit", k.a);
			}
			return true;
		}

		public static void Key (KeyCode key) { Input.keyDown = key; }
		public static void Click (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.mouseDown = true;
		}
		public static void Mouse (float dx, float dy)
		{
			Input.axes ["Mouse X"] = dx;
			Input.axes ["Mouse Y"] = dy;
		}
		public static void Tilt (Vector3 acceleration) { Input.acceleration = acceleration; }

		/// <summary>PlayerPrefs are read from this file now and written to it on each change, as the player keeps them between runs.</summary>
		public static void PrefsFile (string path) { PlayerPrefs.Open (path); }

		/// <summary>Clears everything, kept objects and preferences too, so that one run does not leak into the next.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in scene.ToArray ()) Kill (go);
			doomed.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			contacts.Clear ();
			pendingLevel = -1;
			fixedClock = 0;
			Time.timeScale = 1;
			Time.time = 0;
			clock = 0;
			Physics.gravity = new Vector3 (0, -9.81f, 0);
			Input.acceleration = Input.mousePosition = Vector3.zero;
			PlayerPrefs.DeleteAll ();
		}
	}
}
