// Stand-in for the UnityEngine engine (physics and the scene's components): colliders as
// world-aligned boxes, Physics.Raycast against them, trigger and collision messages from
// overlapping colliders, CharacterController moving on the ground plane y = 0, and the camera,
// renderer, rigidbody and audio components. Not the engine's physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 HalfSize { get { return Vector3.one * 0.5f; } }

		internal void Bounds (out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale, h = HalfSize;
			Vector3 e = new Vector3(Math.Abs(h.x * s.x), Math.Abs(h.y * s.y), Math.Abs(h.z * s.z));
			min = c - e; max = c + e;
		}

		internal bool Overlaps (Collider o)
		{
			Vector3 a0, a1, b0, b1;
			Bounds(out a0, out a1); o.Bounds(out b0, out b1);
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}

		internal bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 min, max;
			Bounds(out min, out max);
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = 0; float sign = -1;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-8f) { if (o < min[i] || o > max[i]) return false; continue; }
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				float s = -Math.Sign(d);
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
				if (t2 < tmax) tmax = t2;
			}
			// A ray that starts inside a collider does not hit it, as in the engine.
			if (tmin > tmax || tmin < 0 || tmin > maxDistance) return false;
			hit.collider = this; hit.distance = tmin; hit.point = ray.GetPoint(tmin);
			Vector3 n = Vector3.zero; n[axis] = sign; hit.normal = n;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 HalfSize { get { return size * 0.5f; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(radius, height / 2), radius); } }
	}

	public class CharacterController : CapsuleCollider
	{
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}

		// A per-second speed, with gravity; y of the speed is ignored, as in the engine.
		public bool SimpleMove (Vector3 speed)
		{
			fall += Physics.gravity.y * Time.deltaTime;
			Move(new Vector3(speed.x, fall, speed.z) * Time.deltaTime);
			if (isGrounded) fall = 0;
			return isGrounded;
		}
		float fall;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders ()
		{
			var list = new List<Collider>();
			foreach (GameObject g in Host.SceneObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
			return list;
		}

		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders())
			{
				RaycastHit h;
				if (c.Raycast(ray, out h, distance) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
			}
			return found;
		}
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Raycast(new Ray(origin, direction), out hit, distance);
		}

		// Enter once when two colliders come to overlap, Stay each frame while they do.
		internal static void Step ()
		{
			List<Collider> all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || a.transform.root == b.transform.root || !a.Overlaps(b)) continue;
					now.Add((a, b));
					// A pair is only seen while it overlaps, so OnTriggerExit, OnCollisionStay and
					// OnCollisionExit are never sent, and neither side needs a Rigidbody. Unity
					// sends those messages and needs a Rigidbody on one of the two colliders.
					bool trigger = a.isTrigger || b.isTrigger, enter = !touching.Contains((a, b));
					if (trigger)
					{
						string m = enter ? "OnTriggerEnter" : "OnTriggerStay";
						Message(a.gameObject, m, b); Message(b.gameObject, m, a);
					}
					else if (enter)
					{
						Message(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Message(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Message (GameObject g, string method, object arg)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && ((Behaviour)c).enabled && !c.destroyed) Host.Send(c, method, arg);
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing here moves a Rigidbody, so gravity and these flags have no effect, unlike Unity,
		/// where a non-kinematic body falls and is pushed by collisions.
		/// </summary>
		public bool isKinematic;
		public bool freezeRotation;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
	public class MeshRenderer : Renderer {}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.SceneObjects())
					if (g.tag == "MainCamera" && g.activeInHierarchy)
					{
						var c = g.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}

		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ViewportPointToRay (Vector3 p)
		{
			float th = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((p.x * 2 - 1) * th * Aspect, (p.y * 2 - 1) * th, 1);
			return new Ray(transform.position, transform.TransformDirection(local));
		}

		public Vector3 WorldToScreenPoint (Vector3 world)
		{
			Vector3 l = transform.InverseTransformDirection(world - transform.position);
			float th = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float vx = l.z != 0 ? l.x / (l.z * th * Aspect) : 0, vy = l.z != 0 ? l.y / (l.z * th) : 0;
			return new Vector3((vx + 1) / 2 * Screen.width, (vy + 1) / 2 * Screen.height, l.z);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The name of each sound that played, for the host to read.</summary>
		public static readonly List<string> played = new List<string>();

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			// A disabled source plays nothing, as in the engine.
			if (enabled && gameObject.activeInHierarchy && clip != null) played.Add(clip.name);
		}
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) { if (clip != null) played.Add(clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
