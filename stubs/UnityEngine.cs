// A stand-in for the Unity engine, not a rebuild of it: the members called here, and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this [int i] => i == 0 ? x : i == 1 ? y : z;
		public static readonly Vector3 up = new (0, 1, 0), down = new (0, -1, 0), forward = new (0, 0, 1),
			back = new (0, 0, -1), left = new (-1, 0, 0), right = new (1, 0, 0);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) => new () { eulerAngles = new (x, y, z) };
	}

	public struct Rect { public float x, y, width, height; }
	public struct RaycastHit { }
	public struct LayerMask { }
	public class Collision { }
	public class WaitForSeconds { public WaitForSeconds (float seconds) { } }

	public class Object {
		// The object leaves at the end of the frame in which Time.time reaches the earliest t given.
		public static void Destroy (Object obj, float t = 0) {
			// Only GameObjects can be destroyed here, and a component fails the cast, unlike
			// Unity, which removes just that component.
			var g = (GameObject) obj;
			g.dieAt = Math.Min (g.dieAt, Time.time + t);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Component {
			// The copy is always active, unlike Unity, where a clone of an inactive object is
			// inactive too.
			var copy = new GameObject ();
			// Skips the Transform, which the copy has.
			copy.components.AddRange (original.gameObject.components.Skip (1).Select (c => (Component) c.MemberwiseClone ()));
			copy.components.ForEach (c => c.gameObject = copy);
			copy.transform.position = position;
			copy.transform.localEulerAngles = rotation.eulerAngles;
			return copy.GetComponent<T> ();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new ();
		internal float dieAt = float.PositiveInfinity;
		internal bool active = true;
		public Transform transform;

		public GameObject () {
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public void SetActive (bool value) => active = value;
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component {
		internal bool started;
		/// <summary>
		/// Only non-public methods are found, unlike Unity, which also calls a public Start or
		/// Update.
		/// </summary>
		internal void Send (string message, params object [] args) =>
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, args);
	}

	public class Transform : Component {
		public Vector3 position, localEulerAngles;
		public void Rotate (Vector3 eulers) => localEulerAngles += eulers;

		// About z, then x, then y.
		public Vector3 TransformDirection (Vector3 v) {
			var r = localEulerAngles * (MathF.PI / 180);
			(v.x, v.y) = Turn (v.x, v.y, r.z);
			(v.y, v.z) = Turn (v.y, v.z, r.x);
			(v.z, v.x) = Turn (v.z, v.x, r.y);
			return v;
		}

		static (float, float) Turn (float a, float b, float angle) =>
			(a * MathF.Cos (angle) - b * MathF.Sin (angle), a * MathF.Sin (angle) + b * MathF.Cos (angle));
	}

	public class Rigidbody : Component { public Vector3 velocity; }
	// An axis-aligned box centred on its object.
	public class BoxCollider : Component { public Vector3 size; }
	public class GUITexture : Component { public Rect pixelInset; }

	public class Animator : Component {
		Dictionary<string, float> parameters = new ();
		string state;
		public void SetBool (string name, bool value) => parameters [name] = value ? 1 : 0;
		public void SetFloat (string name, float value) => parameters [name] = value;
		public bool GetBool (string name) => GetFloat (name) != 0;
		public float GetFloat (string name) => parameters.GetValueOrDefault (name);
		public void Play (string stateName) => state = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new () { name = state };
	}

	public struct AnimatorStateInfo {
		internal string name;
		public bool IsName (string name) => this.name == name;
	}

	public static class Physics {
		// Meets a box within maxDistance lengths of direction.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			foreach (var box in Engine.All<BoxCollider> ()) {
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++) {
					// Where direction [i] is 0, a and b are infinite.
					float o = origin [i] - box.transform.position [i], half = box.size [i] / 2;
					float a = (-half - o) / direction [i], b = (half - o) / direction [i];
					near = Math.Max (near, Math.Min (a, b));
					far = Math.Min (far, Math.Max (a, b));
				}
				if (near <= far) return true;
			}
			return false;
		}
	}

	public static class Input {
		internal static Dictionary<string, float> axes = new ();
		internal static HashSet<string> down = new ();

		public static void Set (string name, float value) {
			if (value != 0 && GetAxis (name) == 0) down.Add (name);
			axes [name] = value;
		}

		public static float GetAxis (string name) => axes.GetValueOrDefault (name);
		public static bool GetButton (string name) => GetAxis (name) != 0;
		public static bool GetButtonDown (string name) => down.Contains (name);
	}

	public static class Time { public static float time, deltaTime = 0.02f; }
	public static class Screen { public static int width, height; }

	public static class Engine {
		internal static List<GameObject> scene = new ();
		static int frames;
		internal static List<T> All<T> () => scene.Where (g => g.active).SelectMany (g => g.components).OfType<T> ().ToList ();

		public static void Reset () {
			scene.Clear ();
			Input.axes.Clear ();
			Time.time = frames = 0;
		}

		public static void Frame () {
			// Not a sum, so that float error does not build up.
			Time.time = ++frames * Time.deltaTime;
			var behaviours = All<MonoBehaviour> ();
			foreach (var b in behaviours.Where (b => !b.started)) {
				b.started = true;
				b.Send ("Start");
			}
			behaviours.ForEach (b => b.Send ("FixedUpdate"));
			foreach (var body in All<Rigidbody> ()) {
				var step = body.velocity * Time.deltaTime;
				// OnCollisionEnter goes out on every frame whose step meets a box, unlike Unity,
				// which sends it only when contact begins.
				if (Physics.Raycast (body.transform.position, step, out _, 1))
					foreach (var b in body.gameObject.components.OfType<MonoBehaviour> ()) b.Send ("OnCollisionEnter", new Collision ());
				body.transform.position += step;
			}
			behaviours.ForEach (b => b.Send ("Update"));
			scene.RemoveAll (g => Time.time >= g.dieAt);
			Input.down.Clear ();
		}
	}
}
