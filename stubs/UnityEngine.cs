// Stand-in for the Unity engine: only the part of UnityEngine that the scripts in src/ call, plus
// EngineLoop, Input.SetKey and a settable Input.acceleration for the host. It runs the scripts'
// lifecycle, messages, coroutines, time and physics queries the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// False when null or destroyed, as the scripts' `if (obj)` tests expect.
		/// </summary>
		public static implicit operator bool (Object obj) {
			GameObject owner = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			return obj != null && (owner == null || !owner.destroyed);
		}

		/// <summary>
		/// Clones a GameObject, or a component's GameObject returning the clone's matching component.
		/// The clone is active, as an instance of a prefab asset is.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)(Object)original;
			GameObject clone = source.Clone (null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.SetActive (true);
			return component != null ? (T)(Object)clone.components[source.components.IndexOf (component)] : (T)(Object)clone;
		}

		public static void Destroy (Object obj) {
			GameObject target = (GameObject)obj;
			if (!target) {
				return;
			}
			target.destroyed = true;
			target.Refresh ();
			foreach (GameObject gone in target.Subtree ().ToList ()) {
				gone.destroyed = true;
				foreach (Behaviour behaviour in gone.components.OfType<Behaviour> ().Where (b => b.awoken)) {
					EngineLoop.Call (behaviour, "OnDestroy");
				}
				EngineLoop.objects.Remove (gone);
			}
			target.transform.SetParent (null);
		}

		public static void Destroy (Object obj, float seconds) {
			EngineLoop.destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + seconds));
		}

		internal Object Copy () {
			return (Object)MemberwiseClone ();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		// Whether the scripts were last told that this object is active in the hierarchy.
		internal bool live = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			EngineLoop.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Refresh ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			if (live && component is Behaviour) {
				EngineLoop.Switch ((Behaviour)(Component)component, true);
			}
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage (methodName, null, options);
		}

		/// <summary>
		/// Calls the method of that name, public or private, on each script of an active object, with
		/// the value where the method takes one parameter.
		/// </summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo method = script.GetType ().GetMethods (EngineLoop.AnyInstance).FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length <= 1);
				if (method != null && activeInHierarchy) {
					received = true;
					method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Tells the scripts of this object and its children that they entered or left the active
		/// hierarchy, where that changed since they were last told.
		/// </summary>
		internal void Refresh () {
			if (live != activeInHierarchy) {
				live = !live;
				foreach (Behaviour behaviour in components.OfType<Behaviour> ().ToList ()) {
					EngineLoop.Switch (behaviour, live);
				}
			}
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.Refresh ();
			}
		}

		internal IEnumerable<GameObject> Subtree () {
			return new[] { this }.Concat (transform.children.SelectMany (child => child.gameObject.Subtree ()));
		}

		internal GameObject Clone (Transform parent) {
			GameObject clone = new GameObject (parent == null ? name + "(Clone)" : name);
			clone.tag = tag;
			// The root waits for Instantiate to activate it, so that its scripts start with all fields set.
			clone.activeSelf = parent != null && activeSelf;
			clone.transform.SetParent (parent);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.rotation = transform.rotation;
			foreach (Component component in components.Where (c => !(c is Transform))) {
				Component copy = (Component)component.Copy ();
				copy.gameObject = clone;
				if (copy is Behaviour) {
					((Behaviour)copy).awoken = ((Behaviour)copy).started = false;
				}
				clone.components.Add (copy);
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Clone (clone.transform);
			}
			return clone;
		}
	}

	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		internal bool awoken;
		internal bool started;
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value != isEnabled) {
					isEnabled = value;
					if (gameObject.live) {
						EngineLoop.Call (this, value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) {
			EngineLoop.Step (new EngineLoop.Routine { owner = this, body = routine });
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)EngineLoop.Call (this, methodName));
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get; private set; }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Vector3 eulerAngles {
			get { return rotation.Angles (); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public void SetParent (Transform newParent) {
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			}
			gameObject.Refresh ();
		}
	}

	/// <summary>
	/// Host side: runs the frames that Unity's player loop would.
	/// </summary>
	public static class EngineLoop {
		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static int frameCount;

		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal float until;
			internal int frame;
		}

		/// <summary>
		/// One frame: scaled time advances, then pending Start calls, FixedUpdate, Update, due
		/// coroutines and due timed destroys.
		/// </summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			frameCount++;
			foreach (string method in new[] { "Start", "FixedUpdate", "Update" }) {
				foreach (Behaviour behaviour in objects.SelectMany (o => o.components).OfType<Behaviour> ().ToList ()) {
					// Start runs once for a script that has not started; the updates only for started ones.
					if (behaviour.enabled && behaviour.gameObject.live && behaviour.started != (method == "Start")) {
						behaviour.started = true;
						Call (behaviour, method);
					}
				}
			}
			foreach (Routine routine in routines.ToList ()) {
				if (routines.Contains (routine) && routine.frame < frameCount && routine.until <= Time.time) {
					Step (routine);
				}
			}
			foreach (KeyValuePair<Object, float> due in destroys.Where (d => d.Value <= Time.time).ToList ()) {
				destroys.Remove (due);
				Object.Destroy (due.Key);
			}
			Input.pressed.Clear ();
		}

		internal static void Switch (Behaviour behaviour, bool on) {
			if (on && !behaviour.awoken) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
			}
			if (!on) {
				routines.RemoveAll (r => r.owner == behaviour);
			}
			if (behaviour.enabled) {
				Call (behaviour, on ? "OnEnable" : "OnDisable");
			}
		}

		internal static object Call (Behaviour behaviour, string method) {
			MethodInfo found = behaviour.GetType ().GetMethod (method, AnyInstance, null, Type.EmptyTypes, null);
			return found == null ? null : found.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>
		/// Runs a coroutine to its next yield and queues it: `yield return null` resumes next frame,
		/// WaitForSeconds once that much scaled time has passed.
		/// </summary>
		internal static void Step (Routine routine) {
			routines.Remove (routine);
			if (routine.body.MoveNext ()) {
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.until = wait == null ? 0 : Time.time + wait.seconds;
				routine.frame = frameCount;
				routines.Add (routine);
			}
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		public static Vector3 acceleration { get; set; }

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key);
		}

		/// <summary>
		/// Host side: a key going down counts for GetKeyDown until the end of the next frame.
		/// </summary>
		public static void SetKey (KeyCode key, bool down) {
			if (!down) {
				held.Remove (key);
			} else if (held.Add (key)) {
				pressed.Add (key);
			}
		}
	}

	public enum KeyCode {
		Escape = 27,
		A = 97
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Screen {
		public static int height {
			get { return 800; }
		}
	}

	/// <summary>
	/// A key-value store that lives for the run, so Save has nothing to write.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> store = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) {
			object value;
			return store.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			store[key] = value;
		}

		public static string GetString (string key) {
			object value;
			return store.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value) {
			store[key] = value;
		}

		public static void Save () {
		}

		public static void DeleteAll () {
			store.Clear ();
		}
	}

	public static class Application {
		public static int loadedLevel { get; private set; }

		/// <summary>
		/// Destroys the current scene's objects and names the next scene; the host builds it.
		/// </summary>
		public static void LoadLevel (int index) {
			foreach (GameObject root in EngineLoop.objects.Where (o => o.transform.parent == null).ToList ()) {
				Object.Destroy (root);
			}
			loadedLevel = index;
		}
	}

	public static class Resources {
		/// <summary>
		/// No art ships, so every load gives a blank placeholder sprite named after its path.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) {
			return new Sprite { name = path };
		}
	}

	public class Sprite : Object {
	}

	public class Texture : Object {
	}

	public class Material : Object {
	}

	public class MeshRenderer : Component {
		public Material material;
	}

	public class SpriteRenderer : Component {
		public bool enabled = true;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Rigidbody : Component {
	}

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class Collision {
		public Collision (Collider collider) {
			this.collider = collider;
		}

		public Collider collider { get; private set; }
	}

	public static class Physics {
		/// <summary>
		/// The nearest sphere collider of an active object that the ray enters within maxDistance.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			Vector3 direction = ray.direction * (1 / ray.direction.magnitude);
			foreach (GameObject candidate in EngineLoop.objects.Where (o => o.activeInHierarchy)) {
				SphereCollider sphere = candidate.GetComponent<SphereCollider> ();
				if (sphere == null) {
					continue;
				}
				Vector3 toCentre = candidate.transform.position - ray.origin;
				float along = Vector3.Dot (toCentre, direction);
				float halfChordSquared = sphere.radius * sphere.radius - (Vector3.Dot (toCentre, toCentre) - along * along);
				float distance = along - (float)Math.Sqrt (halfChordSquared);
				if (halfChordSquared >= 0 && distance >= 0 && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance)) {
					hitInfo = new RaycastHit { collider = sphere, point = ray.origin + direction * distance, distance = distance };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (Dot (this, this)); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		internal static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		// Angles in degrees, applied about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			double h = Math.PI / 360, cx = Math.Cos (x * h), sx = Math.Sin (x * h), cy = Math.Cos (y * h), sy = Math.Sin (y * h), cz = Math.Cos (z * h), sz = Math.Sin (z * h);
			return new Quaternion ((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz), (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		// The angles that Euler takes back, each in 0..360; straight up or down puts all turning in y.
		internal Vector3 Angles () {
			double sinX = Math.Clamp (2 * (w * x - y * z), -1, 1), ax = Math.Asin (sinX), ay, az = 0;
			if (Math.Abs (sinX) < 0.99999) {
				ay = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				az = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			} else {
				ay = Math.Atan2 (2 * (w * y - x * z), 1 - 2 * (y * y + z * z));
			}
			Func<double, float> degrees = a => (float)((a * 180 / Math.PI + 360) % 360);
			return new Vector3 (degrees (ax), degrees (ay), degrees (az));
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			Vector3 axis = new Vector3 (rotation.x, rotation.y, rotation.z);
			Vector3 twice = Vector3.Cross (axis, point) * 2;
			return point + twice * rotation.w + Vector3.Cross (axis, twice);
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
}
