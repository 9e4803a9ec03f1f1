// Stand-in for the part of the Unity engine that src/ calls (UnityEngine, its UI and AI modules,
// and the Standard Assets namespaces). It runs a scene frame by frame in Unity's order, with no
// physics, rendering or input: whoever hosts the scene builds it with new GameObject and
// AddComponent, delivers contacts with SendMessage and presses buttons by calling their methods.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	/// <summary>
	/// The host's side of the engine: runs one frame of the scene, or drops the scene.
	/// </summary>
	public static class Engine {

		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static double time;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
		}

		/// <summary>
		/// Awake of every component added since the last frame, then Start, then Update of enabled
		/// behaviours, then the agents' moves and the coroutines that are due.
		/// </summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (MonoBehaviour behaviour in Alive<MonoBehaviour> ()) {
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					Call (behaviour, "Awake", null);
				}
			}
			foreach (MonoBehaviour behaviour in Alive<MonoBehaviour> ()) {
				if (behaviour.awoken && !behaviour.started && behaviour.enabled) {
					behaviour.started = true;
					Call (behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in Alive<MonoBehaviour> ()) {
				if (behaviour.started && behaviour.enabled) {
					Call (behaviour, "Update", null);
				}
			}
			foreach (AI.NavMeshAgent agent in Alive<AI.NavMeshAgent> ()) {
				if (agent.enabled) {
					agent.Move (deltaTime);
				}
			}
			foreach (Routine routine in routines.ToList ()) {
				GameObject owner = routine.owner.gameObject;
				if (routine.owner.destroyed || owner.destroyed || !owner.activeInHierarchy) {
					routines.Remove (routine);
				}
				else if (time >= routine.due) {
					routines.Remove (routine);
					Step (routine.owner, routine.steps);
				}
			}
		}

		public static void Unload () {
			objects.Clear ();
			routines.Clear ();
			time = 0;
		}

		internal static void Stop (MonoBehaviour owner) {
			routines.RemoveAll (routine => routine.owner == owner);
		}

		/// <summary>
		/// Runs a coroutine to its next yield and, unless it ended, keeps it until that yield is due.
		/// </summary>
		internal static void Step (MonoBehaviour owner, IEnumerator steps) {
			if (steps.MoveNext ()) {
				double wait = steps.Current is WaitForSeconds seconds ? seconds.seconds : 0;
				routines.Add (new Routine { owner = owner, steps = steps, due = time + wait });
			}
		}

		/// <summary>
		/// The components of type T on active objects, each checked again when it is reached, since
		/// a script may deactivate or destroy others.
		/// </summary>
		static IEnumerable<T> Alive<T> () where T : Component {
			foreach (GameObject gameObject in objects.ToList ()) {
				foreach (T component in gameObject.components.OfType<T> ().ToList ()) {
					if (!component.destroyed && !gameObject.destroyed && gameObject.activeInHierarchy) {
						yield return component;
					}
				}
			}
		}

		/// <summary>
		/// Calls a script's method by name, with the value when it takes one; like Unity, it logs
		/// what the method throws and goes on.
		/// </summary>
		internal static void Call (MonoBehaviour behaviour, string method, object value) {
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) {
				return;
			}
			try {
				info.Invoke (behaviour, info.GetParameters ().Length == 0 ? null : new [] { value });
			}
			catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
		public static void LogError (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static void Destroy (Object obj) {
			if (obj is Component component) {
				component.gameObject.components.Remove (component);
				component.destroyed = true;
			}
			else if (obj is GameObject gameObject) {
				gameObject.transform.parent = null;
				Remove (gameObject);
			}
		}
		static void Remove (GameObject gameObject) {
			gameObject.destroyed = true;
			Engine.objects.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children) {
				Remove (child.gameObject);
			}
		}

		/// <summary>
		/// Copies the object under the parent, keeping its local pose there.
		/// </summary>
		public static T Instantiate<T> (T original, Transform parent) where T : Object {
			GameObject copy = Copy (original as GameObject, parent);
			copy.name += "(Clone)";
			return copy as T;
		}
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			Transform copy = (Instantiate (original, null) as GameObject).transform;
			copy.position = position;
			copy.rotation = rotation;
			return copy.gameObject as T;
		}
		// The Transform is each object's first component, made with it, so it is not copied.
		static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component component in original.components.Skip (1)) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) {
					behaviour.awoken = behaviour.started = false;
				}
				copy.components.Add (clone);
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			active = value;
		}
		public bool CompareTag (string tag) => this.tag == tag;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Calls the method on every script of the object, with the value when it takes one: how
		/// the host delivers trigger and collision contacts.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.Call (behaviour, methodName, value);
			}
		}

		/// <summary>
		/// Finds active objects only, as Unity does.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (found => found.name == name && found.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag (string tag) => gameObject.CompareTag (tag);
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (this, routine);
		}

		public void StopAllCoroutines () {
			Engine.Stop (this);
		}
	}

	/// <summary>
	/// Keeps the pose local to the parent, so children follow it; position and rotation are the
	/// world pose.
	/// </summary>
	public class Transform : Component {
		internal N.Vector3 localPosition;
		internal N.Quaternion localRotation = N.Quaternion.Identity;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		N.Vector3 WorldPosition => parentTransform == null ? localPosition : parentTransform.WorldPosition + N.Vector3.Transform (localPosition, parentTransform.WorldRotation);
		N.Quaternion WorldRotation => parentTransform == null ? localRotation : parentTransform.WorldRotation * localRotation;

		public Vector3 position {
			get => Vector3.From (WorldPosition);
			set => localPosition = parentTransform == null ? value.num : N.Vector3.Transform (value.num - parentTransform.WorldPosition, N.Quaternion.Inverse (parentTransform.WorldRotation));
		}
		public Quaternion rotation {
			get => new Quaternion (WorldRotation);
			set => localRotation = parentTransform == null ? value.num : N.Quaternion.Inverse (parentTransform.WorldRotation) * value.num;
		}
		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value.x, value.y, value.z);
		}
		public Vector3 localEulerAngles {
			get => new Quaternion (localRotation).eulerAngles;
			set => localRotation = Quaternion.Euler (value.x, value.y, value.z).num;
		}
		public Vector3 up => Vector3.From (N.Vector3.Transform (N.Vector3.UnitY, WorldRotation));

		/// <summary>
		/// Setting the parent keeps the world pose.
		/// </summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Transform GetChild (int index) => children [index];
		public bool IsChildOf (Transform parent) => this == parent || parentTransform != null && parentTransform.IsChildOf (parent);
		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position, new Vector3 (0, 1, 0));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public float magnitude => num.Length ();
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		internal N.Vector3 num => new N.Vector3 (x, y, z);
		internal static Vector3 From (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
	}

	/// <summary>
	/// Euler angles in degrees, applied z, then x, then y, as Unity does.
	/// </summary>
	public struct Quaternion {
		internal N.Quaternion num;
		const float Degree = MathF.PI / 180;

		internal Quaternion (N.Quaternion num) {
			this.num = num;
		}

		public static Quaternion Euler (float x, float y, float z) => new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * Degree, x * Degree, z * Degree));

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			if (forward.magnitude == 0) {
				return new Quaternion (N.Quaternion.Identity);
			}
			N.Vector3 z = N.Vector3.Normalize (forward.num);
			N.Vector3 x = N.Vector3.Normalize (N.Vector3.Cross (upwards.num, z));
			N.Vector3 y = N.Vector3.Cross (z, x);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Slerp (a.num, b.num, Math.Clamp (t, 0, 1)));

		internal Vector3 eulerAngles => new Vector3 (
			Degrees (MathF.Asin (Math.Clamp (2 * (num.W * num.X - num.Y * num.Z), -1, 1))),
			Degrees (MathF.Atan2 (2 * (num.W * num.Y + num.X * num.Z), 1 - 2 * (num.X * num.X + num.Y * num.Y))),
			Degrees (MathF.Atan2 (2 * (num.W * num.Z + num.X * num.Y), 1 - 2 * (num.X * num.X + num.Z * num.Z))));
		static float Degrees (float radians) => (radians / Degree % 360 + 360) % 360;
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void MoveRotation (Quaternion rot) {
			transform.rotation = rot;
		}
	}

	public class Collider : Component {
	}

	public class CharacterController : Collider {
	}

	/// <summary>
	/// A contact as the host delivers it, with the collider that was hit.
	/// </summary>
	public class Collision {
		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;

		public Collision (Collider collider) {
			this.collider = collider;
		}
	}

	/// <summary>
	/// Keeps the state last played and the bools; nothing is animated.
	/// </summary>
	public class Animator : Behaviour {
		public string state { get; private set; }
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void Play (string stateName) {
			state = stateName;
		}
		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
	}

	public class Material : Object {
	}

	public class Texture : Object {
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Color color;
	}

	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.AI {

	/// <summary>
	/// Moves its object toward the destination in a straight line at its speed, once one is set.
	/// </summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3? target;

		public Vector3 destination {
			get => target ?? transform.position;
			set => target = value;
		}

		internal void Move (float deltaTime) {
			if (target == null) {
				return;
			}
			N.Vector3 position = transform.position.num;
			N.Vector3 way = target.Value.num - position;
			float step = speed * deltaTime;
			transform.position = Vector3.From (way.Length () <= step ? target.Value.num : position + N.Vector3.Normalize (way) * step);
		}
	}
}

// A namespace of a referenced assembly is only seen through a type in it, so each of these,
// named by a using in src/ alone, holds one placeholder.
namespace UnityStandardAssets.ImageEffects {
	class Placeholder {
	}
}

namespace UnityStandardAssets.Vehicles.Car {
	class Placeholder {
	}
}

namespace UnityStandardAssets.Cameras {
	class Placeholder {
	}
}
