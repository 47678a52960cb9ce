// Stand-in for the Unity engine's built-in components, not the engine: physics without shapes (the
// host starts and ends contacts; a ray hits only the ground plane y = 0, and Camera.ScreenPointToRay
// looks straight down at x = screen x, z = screen y), a navigation agent that walks a straight line,
// animators that only hold their parameters and states, silent audio, and assets that are names only.
// Left out: meshes, rendering, sound output, animation clips and blending, every member not called.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	/// <summary>Moves by its velocity each fixed step (Engine), falling with Physics.gravity, and rests while it touches a solid collider.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true, isKinematic, freezeRotation;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class CapsuleCollider : Collider { }
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class Collision
	{
		public readonly Collider collider;
		public Collision (Collider collider) { this.collider = collider; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	/// <summary>No shapes: a ray hits only the ground plane y = 0.</summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			if (ray.direction.y >= 0 || ray.origin.y < 0) return false;
			hitInfo.point = ray.origin + ray.direction * (-ray.origin.y / ray.direction.y);
			return true;
		}
	}

	/// <summary>Walks a straight line to its destination at speed; its velocity is zero within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public Vector3 velocity;
		Vector3 destination;
		bool hasPath;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		internal override void Tick ()
		{
			Vector3 way = destination - transform.position;
			if (!hasPath || way.magnitude <= stoppingDistance) {
				velocity = Vector3.zero;
				return;
			}
			velocity = way.normalized * speed;
			transform.position += way.magnitude <= speed * Time.deltaTime ? way : velocity * Time.deltaTime;
		}
	}

	/// <summary>Holds named bool and float parameters; plays nothing.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool (string name, bool value) { parameters [name] = value; }
		public bool GetBool (string name) { return this [name] is bool b && b; }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public void Play (int stateNameHash) { }

		/// <summary>For the host: a parameter's value, null when never set.</summary>
		public object this [string name] { get { object v; return parameters.TryGetValue (name, out v) ? v : null; } }
	}

	public class AnimationState
	{
		public float speed = 1, time, length = 1;
	}

	/// <summary>Legacy animation: named states whose time runs by speed while one plays, clamped to its length.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public string playing;

		/// <summary>Unlike Unity, a state missing by that name is made, so the host can give it a length.</summary>
		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name)) states [name] = new AnimationState ();
				return states [name];
			}
		}

		public bool Play () { return Play (states.Keys.FirstOrDefault () ?? "Default"); }
		public bool Play (string animation)
		{
			playing = animation;
			return this [animation] != null;
		}

		internal override void Tick ()
		{
			if (playing == null) return;
			AnimationState s = this [playing];
			s.time = Mathf.Clamp (s.time + s.speed * Time.deltaTime, 0, s.length);
		}
	}

	/// <summary>Silent: playing is a flag that stays set until Stop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }

	public class ParticleEmitter : Behaviour
	{
		public bool emit = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled, active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject g in Engine.Active ()) {
					Camera c = g.GetComponent<Camera> ();
					if (g.tag == "MainCamera" && c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>No projection: the ray looks straight down at x = screen x, z = screen y.</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (new Vector3 (position.x, transform.position.y, position.y), new Vector3 (0, -1, 0));
		}
	}
}
