// Stand-in for the Unity engine's player loop and 2D physics: what the host calls to run the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameSeconds = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> invokes = new List<Call> ();
		// (body, other collider) pairs touching now, with the body's collider that met the other.
		static readonly Dictionary<(Rigidbody2D body, Collider2D other), Collider2D> touching = new Dictionary<(Rigidbody2D, Collider2D), Collider2D> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal class Call {
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToList (); } }

		public static void Clear () {
			objects.Clear ();
			invokes.Clear ();
			touching.Clear ();
			Random.Restart ();
			Advertisements.Advertisement.shown.Clear ();
			Time.timeScale = 1;
			Time.time = 0;
			Time.deltaTime = 0;
		}

		public static void Pause () {
			Broadcast ("OnApplicationPause");
		}

		public static void Step (float seconds) {
			// Seconds are rounded to whole 0.02 s frames, and each frame runs FixedUpdate, physics
			// and Update once; in Unity, fixed steps keep their own clock and can run zero or
			// several times in a frame.
			int frames = (int)Math.Round (seconds / FrameSeconds);
			for (int i = 0; i < frames; i++) {
				Time.deltaTime = FrameSeconds * Time.timeScale;
				Time.time += Time.deltaTime;
				Advertisements.Advertisement.Finish ();
				foreach (var b in Behaviours ().Where (b => !b.started)) {
					if (Live (b)) {
						b.started = true;
						Send (b, "Start");
					}
				}
				Broadcast ("FixedUpdate");
				Physics ();
				foreach (var call in invokes.Where (c => c.due <= Time.time).ToList ()) {
					invokes.Remove (call);
					if (call.target.gameObject.activeInHierarchy) Send (call.target, call.method);
				}
				Broadcast ("Update");
				Broadcast ("LateUpdate");
			}
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static bool Live (Behaviour b) {
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void Broadcast (string message) {
			foreach (var b in Behaviours ()) {
				if (Live (b)) Send (b, message);
			}
		}

		internal static void Send (Behaviour b, string message, params object[] args) {
			var type = b.GetType ();
			MethodInfo m;
			if (!methods.TryGetValue ((type, message), out m)) {
				m = type.GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				methods [(type, message)] = m;
			}
			if (m == null) return;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				// A script's exception leaves Step here and ends the frame, unlike Unity, which
				// logs it and goes on with the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		static void SendObject (GameObject g, string message, object arg) {
			foreach (var b in g.components.OfType<MonoBehaviour> ().ToList ()) {
				if (Live (b)) Send (b, message, arg);
			}
		}

		internal static void Wake (Behaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Send (b, "Awake");
			}
			if (b.enabled) Send (b, "OnEnable");
		}

		// Sends Awake/OnEnable/OnDisable where activeInHierarchy changed under root.
		internal static void Refresh (GameObject root) {
			bool now = root.activeInHierarchy;
			if (now != root.lastActive) {
				root.lastActive = now;
				foreach (var b in root.components.OfType<Behaviour> ().ToList ()) {
					if (now) {
						Wake (b);
					} else if (b.enabled && b.awoken) {
						Send (b, "OnDisable");
					}
				}
			}
			foreach (var child in root.transform.Children.ToList ()) {
				Refresh (child.gameObject);
			}
		}

		internal static void Remove (GameObject g) {
			foreach (var child in g.transform.Children.ToList ()) {
				Remove (child.gameObject);
			}
			g.destroyed = true;
			objects.Remove (g);
		}

		internal static IEnumerable<Collider2D> Colliders () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider2D> ()).Where (c => c.enabled);
		}

		static float HalfWidth (Collider2D c) {
			return c is BoxCollider2D box ? box.size.x / 2 : ((CircleCollider2D)c).radius;
		}

		static float HalfHeight (Collider2D c) {
			return c is BoxCollider2D box ? box.size.y / 2 : ((CircleCollider2D)c).radius;
		}

		static float Top (Collider2D c) { return c.center.y + HalfHeight (c); }
		static float Bottom (Collider2D c) { return c.center.y - HalfHeight (c); }

		// Does collider c meet the circle (point, radius)?
		internal static bool Overlaps (Collider2D c, Vector2 point, float radius) {
			var center = c.center;
			if (c is CircleCollider2D circle) {
				float dx = center.x - point.x, dy = center.y - point.y, r = circle.radius + radius;
				return dx * dx + dy * dy <= r * r;
			}
			var size = ((BoxCollider2D)c).size;
			float nx = Math.Clamp (point.x, center.x - size.x / 2, center.x + size.x / 2);
			float ny = Math.Clamp (point.y, center.y - size.y / 2, center.y + size.y / 2);
			return (nx - point.x) * (nx - point.x) + (ny - point.y) * (ny - point.y) <= radius * radius;
		}

		static bool Overlaps (Collider2D a, Collider2D b) {
			if (a is CircleCollider2D circle) return Overlaps (b, a.center, circle.radius);
			if (b is CircleCollider2D other) return Overlaps (a, b.center, other.radius);
			return Math.Abs (a.center.x - b.center.x) <= HalfWidth (a) + HalfWidth (b)
				&& Math.Abs (a.center.y - b.center.y) <= HalfHeight (a) + HalfHeight (b);
		}

		// Overlaps this shallow are pushed out, as Unity's solver does (a revived player is set 0.02 into the ground).
		const float Slop = 0.05f;

		static void Physics () {
			float dt = Time.deltaTime;
			var bodies = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Rigidbody2D> ()).ToList ();
			var ground = Colliders ().Where (c => !c.isTrigger).ToList ();
			foreach (var rb in bodies) {
				if (!rb.isKinematic) rb.velocity = new Vector2 (rb.velocity.x, rb.velocity.y - 9.81f * rb.gravityScale * dt);
				var solids = rb.gameObject.components.OfType<Collider2D> ().Where (c => c.enabled && !c.isTrigger).ToList ();
				var before = solids.Select (Bottom).ToList ();
				rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
				// Only a falling body landing on top of a solid collider is stopped; bodies pass
				// through sides and undersides, unlike Unity's solver, which resolves contacts in
				// every direction.
				if (rb.isKinematic || rb.velocity.y > 0) continue;
				for (int i = 0; i < solids.Count; i++) {
					var s = solids [i];
					foreach (var c in ground.Where (c => c.gameObject != rb.gameObject)) {
						float top = Top (c);
						if (before [i] >= top - Slop && Bottom (s) < top
							&& Math.Abs (s.center.x - c.center.x) <= HalfWidth (s) + HalfWidth (c)) {
							rb.transform.position = rb.transform.position + new Vector3 (0, top - Bottom (s), 0);
							rb.velocity = new Vector2 (rb.velocity.x, 0);
						}
					}
				}
			}
			Triggers (bodies);
		}

		static void Triggers (List<Rigidbody2D> bodies) {
			var now = new Dictionary<(Rigidbody2D, Collider2D), Collider2D> ();
			var colliders = Colliders ().ToList ();
			var bodyOf = colliders.ToDictionary (c => c, Body);
			for (int i = 0; i < bodies.Count; i++) {
				var rb = bodies [i];
				var own = colliders.Where (c => bodyOf [c] == rb).ToList ();
				foreach (var c in colliders) {
					var otherBody = bodyOf [c];
					if (otherBody == rb) continue;
					if (otherBody != null && bodies.IndexOf (otherBody) < i) continue;
					// Only pairs that include a trigger are recorded, so two solid colliders
					// touching get no OnCollisionEnter2D here, as they would in Unity.
					var hit = own.FirstOrDefault (a => (a.isTrigger || c.isTrigger) && Overlaps (a, c));
					if (hit != null) now [(rb, c)] = hit;
				}
			}
			foreach (var gone in touching.Where (e => !now.ContainsKey (e.Key)).ToList ()) {
				touching.Remove (gone.Key);
				Deliver (gone.Value, "OnTriggerExit2D", gone.Key.other);
				Deliver (gone.Key.other, "OnTriggerExit2D", gone.Value);
			}
			foreach (var entry in now.Where (e => !touching.ContainsKey (e.Key)).ToList ()) {
				touching.Add (entry.Key, entry.Value);
				Deliver (entry.Value, "OnTriggerEnter2D", entry.Key.Item2);
				Deliver (entry.Key.Item2, "OnTriggerEnter2D", entry.Value);
			}
		}

		// The body a collider belongs to: its object's own, else the nearest parent's (as in Unity).
		static Rigidbody2D Body (Collider2D c) {
			for (var t = c.transform; t != null; t = t.parent) {
				var rb = t.gameObject.GetComponent<Rigidbody2D> ();
				if (rb != null) return rb;
			}
			return null;
		}

		// A trigger message goes to the collider's object and to its body's object.
		static void Deliver (Collider2D c, string message, Collider2D other) {
			SendObject (c.gameObject, message, other);
			var body = Body (c);
			if (body != null && body.gameObject != c.gameObject) SendObject (body.gameObject, message, other);
		}
	}
}
