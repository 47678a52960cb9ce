// Stand-in for the Unity engine (UnityEngine.dll), not the engine itself: the object model the
// scripts use (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform).
// Left out: serialization, asset files, SendMessage, hierarchy scale in world positions, and every
// member the project's scripts do not call. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		// Unity's null: a destroyed object equals null and tests false.
		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) { return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object other ? this == other : IsNull (this) && o == null; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static void Destroy (Object obj) { Engine.Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) { Engine.Destroy (obj, t); }
		public static void DontDestroyOnLoad (Object target) { Engine.Root (target).keep = true; }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate (original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, keep;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		/// <summary>As in Unity, a Transform type among the components (RectTransform) replaces the plain Transform.</summary>
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			Type t = Array.Find (components, c => typeof (Transform).IsAssignableFrom (c)) ?? typeof (Transform);
			transform = (Transform)Attach (t);
			foreach (Type c in components)
				if (c != t) Attach (c);
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.Wake (this);
			if (was && !activeInHierarchy) Engine.StopCoroutines ();
		}

		internal Component Attach (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Attach (typeof (T));
			Engine.Wake (this);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default (T);
		}

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null) return found;
			}
			return default (T);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		/// <summary>
		/// Matches a whole name only; Unity's GameObject.Find also takes a path such as
		/// Parent/Child and searches down the hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Engine.Active ().Find (g => g.name == name); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		/// <summary>
		/// This stub keeps no list of defined tags, so a tag that is not defined gives null here;
		/// Unity throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Active ().Find (g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Active ().FindAll (g => g.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		[NonSerialized] GameObject _gameObject;
		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInParent<T> () { return gameObject.GetComponentInParent<T> (); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }

		/// <summary>The engine's own per-frame work of a built-in component (agents, legacy animation).</summary>
		internal virtual void Tick () { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, which Unity does when a
		/// behaviour's enabled property changes.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value)
		{
			// A name with no such method fails here with a NullReferenceException; Unity logs that
			// the coroutine could not be started and goes on.
			return StartCoroutine ((IEnumerator)Engine.Method (GetType (), methodName).Invoke (this, value == null ? null : new[] { value }));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.Schedule (this, methodName, time, repeatRate); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform _parent;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent (value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent (Transform p)
		{
			if (_parent != null) _parent.children.Remove (this);
			_parent = p;
			if (p != null) p.children.Add (this);
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		/// <summary>
		/// Finds direct children by whole name only; Unity's Transform.Find also follows a path
		/// such as a/b down through grandchildren.
		/// </summary>
		public Transform FindChild (string name) { return children.Find (c => c.name == name); }
		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }

		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler (eulerAngles); }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition)
		{
			if (worldPosition != position) rotation = Quaternion.LookRotation (worldPosition - position);
		}
	}

	public class RectTransform : Transform { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int lastFrame;
	}

	public sealed class HideInInspector : Attribute { }
}
