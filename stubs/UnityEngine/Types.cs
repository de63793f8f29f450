// Stand-in for the Unity engine (not Unity's code): values, time, assets and the plain components.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 right => new Vector2(1, 0);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public Vector3 normalized {
			get {
				float m = (float)System.Math.Sqrt(x * x + y * y + z * z);
				return m > 1e-5f ? this * (1 / m) : new Vector3();
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// Rotation is not simulated: the angles are only kept.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color green => new Color(0, 1, 0);
		public static Color red => new Color(1, 0, 0);

		public static Color Lerp (Color a, Color b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class Mathf {
		public static float Abs (float f) => System.Math.Abs(f);
		public static float Sign (float f) => f >= 0 ? 1f : -1f;
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random {
		static System.Random source = new System.Random();

		// max is excluded.
		public static int Range (int min, int max) => source.Next(min, max);
	}

	public static class Screen {
		/// <summary>
		/// A fixed 1920 by 1080, unlike Unity, where these give the current window size.
		/// </summary>
		public static int width => 1920;
		public static int height => 1080;
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1f;
	}

	public class HideInInspector : System.Attribute { }

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture2D : Object { }

	public class Material {
		public Color color = new Color(1, 1, 1);
	}

	// No sound: playing a clip prints its name.
	public class AudioSource : Behaviour {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			System.Console.WriteLine("play " + clip.name);
		}
	}

	// No rendering: renderers and GUI elements only keep their values.
	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class GUITexture : Behaviour { }

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	// Parameters only, no animation: a trigger reads as true once set.
	public class Animator : Behaviour {
		Dictionary<string, float> values = new Dictionary<string, float>();

		public void SetTrigger (string name) { values[name] = 1; }
		public void SetBool (string name, bool value) { values[name] = value ? 1 : 0; }
		public void SetFloat (string name, float value) { values[name] = value; }
		/// <summary>
		/// A name never set reads false or 0 silently, unlike Unity, which logs a warning for a
		/// parameter the controller lacks.
		/// </summary>
		public bool GetBool (string name) => GetFloat(name) != 0;
		public float GetFloat (string name) => values.TryGetValue(name, out float v) ? v : 0f;

		internal override Component Copy (GameObject owner) {
			Animator a = (Animator)base.Copy(owner);
			a.values = new Dictionary<string, float>(values);
			return a;
		}
	}
}
