// Stand-in for the Unity engine (not Unity's code): the frame that the host runs, scene loads,
// and the keys and touch that the host holds for Input and GUI.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	// Stand-in only: the host calls Frame once a frame.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(GameObject target, float at)> destroys = new List<(GameObject, float)>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Repeat> invokes = new List<Repeat>();
		static int frameCount;

		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public float until; }
		internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }

		public static void Frame (Vector2? touch = null, params KeyCode[] keys) {
			Input.last = Input.held;
			Input.held = new HashSet<KeyCode>(keys);
			GUI.last = GUI.touch;
			GUI.touch = touch;
			if (SceneManager.pending != null) {
				string scene = SceneManager.pending;
				SceneManager.pending = null;
				foreach (GameObject o in objects) o.inScene = false;
				objects.Clear();
				SceneManager.sceneBuilder(scene);
			}
			foreach (MonoBehaviour m in All<MonoBehaviour>()) if (!m.awoken) m.Wake();
			foreach (MonoBehaviour m in All<MonoBehaviour>()) if (!m.started) {
				m.started = true;
				m.Call("Start");
			}
			frameCount++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Time.timeScale > 0) {
				Send("FixedUpdate");
				Physics2D.Step();
			}
			Send("Update");
			routines.RemoveAll(r => !r.owner.gameObject.inScene);
			foreach (Routine r in routines.ToArray()) if (frameCount > r.frame && Time.time >= r.until) {
				routines.Remove(r);
				Step(r.owner, r.steps);
			}
			invokes.RemoveAll(r => !r.owner.gameObject.inScene);
			foreach (Repeat r in invokes.ToArray()) if (Time.time >= r.next) {
				r.next += r.rate;
				r.owner.Call(r.method);
			}
			Send("OnGUI");
			foreach (var d in destroys.ToArray()) if (Time.time >= d.at) {
				destroys.Remove(d);
				d.target.Leave();
			}
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.
		internal static void Step (MonoBehaviour owner, IEnumerator steps) {
			if (steps.MoveNext())
				routines.Add(new Routine { owner = owner, steps = steps, frame = frameCount, until = Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0f) });
		}

		internal static T[] All<T> () => objects.SelectMany(o => o.components.OfType<T>()).ToArray();

		static void Send (string method) {
			foreach (MonoBehaviour m in All<MonoBehaviour>()) if (m.started) m.Call(method);
		}
	}

	public enum KeyCode { A, D, Space, LeftControl, LeftArrow, RightArrow }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		static Dictionary<string, KeyCode> buttons = new Dictionary<string, KeyCode> { { "Jump", KeyCode.Space }, { "Fire1", KeyCode.LeftControl } };

		public static float GetAxis (string axisName) {
			if (axisName != "Horizontal") return 0f;
			return (held.Contains(KeyCode.D) || held.Contains(KeyCode.RightArrow) ? 1f : 0f) - (held.Contains(KeyCode.A) || held.Contains(KeyCode.LeftArrow) ? 1f : 0f);
		}

		public static bool GetButtonDown (string buttonName) => GetKeyDown(buttons[buttonName]);
		public static bool GetKeyDown (KeyCode key) => held.Contains(key) && !last.Contains(key);
		public static bool GetKeyUp (KeyCode key) => last.Contains(key) && !held.Contains(key);
	}

	// Immediate-mode buttons: rects and the touch point are in GUI pixels, origin top left.
	public static class GUI {
		internal static Vector2? touch, last;

		public static bool Button (Rect position, Texture2D image) => Pressed(position);
		public static bool Button (Rect position, string text) => Pressed(position);
		public static bool RepeatButton (Rect position, Texture2D image) => Inside(position, touch);

		static bool Pressed (Rect r) => Inside(r, touch) && !Inside(r, last);
		static bool Inside (Rect r, Vector2? point) => point.HasValue && r.Contains(point.Value);
	}

	public static class Application {
		// Stand-in only: set by Quit; the host stops its frame loop.
		public static bool quitting;

		public static void Quit () {
			quitting = true;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		// Stand-in only: the host's builder, which makes the scene of that name.
		public static System.Action<string> sceneBuilder;
		internal static string pending;

		// The load takes effect at the start of the next frame.
		public static void LoadScene (string sceneName) {
			pending = sceneName;
		}
	}
}
