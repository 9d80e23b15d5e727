// Stand-in for the Unity engine (UnityEngine): the objects, components and values the game's
// scripts call, doing their plain work without a renderer. The frame loop and physics are in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		internal bool destroyed;

		/// <summary>
		/// Components are removed at once and get no OnDisable or OnDestroy message here, unlike
		/// Unity, which delays destruction to the end of the frame and sends both; any other kind
		/// of Object is left as it is.
		/// </summary>
		public static void Destroy (Object o) {
			if (o is GameObject g) {
				Engine.Remove (g);
			} else if (o is Component c && c.gameObject != null) {
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool lastActive;
		bool active = true;

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			lastActive = true;
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			Engine.Refresh (this);
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : class {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy && c is Behaviour b) {
				Engine.Wake (b);
			}
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy && awoken) {
					Engine.Send (this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Call { target = this, method = methodName, due = Time.time + time });
		}
	}

	public class Transform : Component {
		Vector3 local;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 localPosition { get { return local; } set { local = value; } }
		/// <summary>
		/// World position is the parent's position plus the local offset, ignoring the parents'
		/// rotation and scale, unlike Unity, which applies both.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform p) {
			var world = position;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null) p.children.Add (this);
			position = world;
			Engine.Refresh (gameObject);
		}

		internal IEnumerable<Transform> Children { get { return children; } }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static float Distance (Vector3 a, Vector3 b) {
			var d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dist = Distance (current, target);
			if (dist <= maxDistanceDelta || dist == 0) return target;
			return current + (target - current) / dist * maxDistanceDelta;
		}

		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color white { get { return new Color (1, 1, 1); } }
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask m) { return m.value; }
		public static implicit operator LayerMask (int v) { return new LayerMask { value = v }; }
	}

	// Editor drawing: nothing to draw here.
	public static class Gizmos {
		public static Color color;
		public static void DrawWireSphere (Vector3 center, float radius) { }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// Each new scene draws the same sequence, so a run can be replayed.
		internal static void Restart () {
			random = new System.Random (1);
		}

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Application {
		/// <summary>
		/// Only prints the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}
	}

	// Kept in a file: its path from env PLAYERPREFS_FILE, default playerprefs.txt.
	public static class PlayerPrefs {
		static Dictionary<string, int> values;

		static string Path { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (Path)) {
						foreach (var line in File.ReadAllLines (Path)) {
							var kv = line.Split ('=');
							values [kv [0]] = int.Parse (kv [1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key) {
			int v;
			return Values.TryGetValue (key, out v) ? v : 0;
		}

		public static void SetInt (string key, int value) { Values [key] = value; }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }

		public static void Save () {
			File.WriteAllLines (Path, Values.Select (kv => kv.Key + "=" + kv.Value));
		}

		public static void DeleteAll () {
			Values.Clear ();
			File.Delete (Path);
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, float> parameters = new Dictionary<string, float> ();
		readonly Dictionary<int, float> layerWeights = new Dictionary<int, float> ();

		/// <summary>
		/// A trigger stays set until ResetTrigger, unlike Unity, where a transition that uses it
		/// clears it; no state machine runs here.
		/// </summary>
		public void SetTrigger (string name) { parameters [name] = 1; }
		public void ResetTrigger (string name) { parameters [name] = 0; }
		public void SetBool (string name, bool value) { parameters [name] = value ? 1 : 0; }
		public bool GetBool (string name) { float v; return parameters.TryGetValue (name, out v) && v != 0; }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public void SetLayerWeight (int layerIndex, float weight) { layerWeights [layerIndex] = weight; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;

		/// <summary>
		/// Adds force times frame seconds with no mass term, unlike Unity's default force mode,
		/// which divides by the body's mass.
		/// </summary>
		public void AddForce (Vector2 force) {
			velocity = velocity + force * Engine.FrameSeconds;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
		/// <summary>
		/// The offset is added unscaled and unrotated, unlike Unity, where the collider follows the
		/// transform's scale and rotation.
		/// </summary>
		internal Vector2 center { get { return (Vector2)transform.position + offset; } }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	public static class Physics2D {
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			foreach (var c in Engine.Colliders ()) {
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && Engine.Overlaps (c, point, radius)) {
					return c;
				}
			}
			return null;
		}
	}

	public class Material : Object { }

	public class Renderer : Behaviour {
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer { }

	public class ParticleSystem : Component {
		public bool isPlaying = true;
		public void Stop () { isPlaying = false; }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
	}

	public class AudioClip : Object { }

	// No sound device: a source keeps what it was asked to play.
	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying;
		public AudioClip lastOneShot;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { lastOneShot = clip; }
	}
}
