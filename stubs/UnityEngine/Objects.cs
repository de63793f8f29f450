// Stand-in for the Unity engine (not Unity's code): objects, components and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies the object with its children and components; Awake runs on the copy at once.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour m in copy.GetComponentsInChildren<MonoBehaviour>()) m.Wake();
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		public static void Destroy (Object obj, float t = 0f) {
			// Only a GameObject may be passed, since a component fails the cast; Unity instead
			// destroys just that component.
			Engine.destroys.Add(((GameObject)obj, Time.time + t));
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T>();
		public T[] GetComponents<T> () => gameObject.components.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T> () => gameObject.GetComponentsInChildren<T>();

		internal virtual Component Copy (GameObject owner) {
			// Fields are copied as they stand, so a reference into the copied hierarchy still
			// points at the original; Unity instead remaps such references to the clone.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print (object message) {
			System.Console.WriteLine(message);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Step(this, routine);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		// Lifecycle methods and messages are found by name, whatever their access.
		internal void Call (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		internal void Wake () {
			awoken = true;
			Call("Awake");
		}

		internal override Component Copy (GameObject owner) {
			MonoBehaviour m = (MonoBehaviour)base.Copy(owner);
			m.awoken = m.started = false;
			return m;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is taken as a tag here, unlike Unity, which throws for a tag the project does
		/// not define.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene;

		// A new object is in the scene.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			inScene = true;
			Engine.objects.Add(this);
		}

		public static GameObject Find (string name) => Engine.objects.Find(o => o.name == name);
		public static GameObject FindWithTag (string tag) => Engine.objects.Find(o => o.tag == tag);

		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T> () =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray()) m.Call(methodName, value);
		}

		// Stand-in only: takes the object and its children out of the scene to serve as a prefab.
		public GameObject Prefab () {
			Leave();
			return this;
		}

		internal void Leave () {
			inScene = false;
			Engine.objects.Remove(this);
			foreach (Transform c in transform.children) c.gameObject.Leave();
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag, layer = layer };
			copy.transform.parent = parent;
			copy.transform.local = transform.local;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components) if (c != transform) copy.components.Add(c.Copy(copy));
			foreach (Transform c in transform.children) c.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	// Position follows the parent's position and scale; rotation is kept but not simulated.
	public class Transform : Component {
		internal Vector3 local;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		Vector3 scale => up == null ? localScale : Times(up.scale, localScale);

		public Vector3 position {
			get { return up == null ? local : up.position + Times(up.scale, local); }
			set {
				Vector3 d = up == null ? value : value - up.position, s = up == null ? new Vector3(1, 1, 1) : up.scale;
				local = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return up; }
			set {
				Vector3 world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}

		public Transform root => up == null ? this : up.root;

		/// <summary>
		/// This matches direct children by name only, whereas Unity's Find also accepts a path such
		/// as a/b.
		/// </summary>
		public Transform Find (string name) => children.Find(c => c.gameObject.name == name);

		/// <summary>
		/// This moves along world axes, unlike Unity, whose default moves along the object's own
		/// rotated axes.
		/// </summary>
		public void Translate (float x, float y, float z) {
			position += new Vector3(x, y, z);
		}

		static Vector3 Times (Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	}
}
