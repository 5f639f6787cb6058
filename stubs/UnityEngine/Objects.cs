// Stand-in for the UnityEngine engine (its object model): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, with Instantiate, Destroy, Find and the messages that
// the frame loop in Host.cs sends. Only what the game's scripts call; not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static bool operator == (Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name; }

		/// <summary>
		/// Passing a component throws an InvalidCastException in this stub, unlike Unity, which
		/// clones the component's game object and returns the copied component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone((GameObject)original, position, rotation);
		}
		public static void Destroy (Object obj) { Destroy(obj, 0f); }
		public static void Destroy (Object obj, float t)
		{
			if (obj == null) return;
			Host.ScheduleDestroy(obj, Time.time + t);
		}
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		internal bool keepOnLoad;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Host.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return activeSelfValue && !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Only the flag changes here, and SetActive itself calls no Awake, OnEnable or OnDisable,
		/// unlike Unity, which calls them while SetActive runs.
		/// </summary>
		public void SetActive (bool value) { activeSelfValue = value; }
		public void SetActiveRecursively (bool value)
		{
			activeSelfValue = value;
			foreach (Transform c in transform) c.gameObject.SetActiveRecursively(value);
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (Host.inFrame && activeInHierarchy) Host.Awaken(c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent (string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		/// <summary>
		/// Components on inactive children are returned here too, unlike Unity, whose
		/// GetComponentsInChildren(Type) skips inactive objects unless includeInactive is passed.
		/// </summary>
		public Component[] GetComponentsInChildren (Type type)
		{
			var list = new List<Component>();
			CollectInChildren(type, list);
			return list.ToArray();
		}
		internal void CollectInChildren (Type type, List<Component> list)
		{
			list.AddRange(components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed));
			foreach (Transform c in transform) c.gameObject.CollectInChildren(type, list);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// Scene objects only: prefabs kept by the host and destroyed objects are not found.
		public static GameObject Find (string path)
		{
			if (path.Contains("/"))
			{
				string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject g in Host.SceneObjects())
					if (g.name == parts[0] && g.activeInHierarchy)
					{
						Transform t = g.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject g in Host.SceneObjects()) if (g.name == path && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject g in Host.SceneObjects()) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject g in Host.SceneObjects()) if (g.tag == tag && g.activeInHierarchy) list.Add(g);
			return list.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public new string name { get { return owner.name; } set { owner.name = value; } }
		public Component GetComponent (Type type) { return owner.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent (string type) { return owner.GetComponent(type); }
		public Component[] GetComponentsInChildren (Type type) { return owner.GetComponentsInChildren(type); }
		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }

		// Copies what Instantiate copies: public and [SerializeField] fields of the component.
		internal virtual void CopyTo (Component copy, Func<object, object> map)
		{
			// A List field is copied by reference here, so the clone shares the original's list,
			// unlike Unity, which serializes it into a new list; only arrays are copied anew, by
			// the remap in Cloner. Fields of types Unity does not serialize, such as dictionaries,
			// are copied too, where Unity leaves the clone its own initial value.
			for (Type t = GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || t.Assembly == typeof(Component).Assembly)
						&& !f.IsNotSerialized && !f.IsInitOnly;
					if (serialized) f.SetValue(copy, map(f.GetValue(this)));
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		[NonSerialized] internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Host.Timer> invokes = new List<Host.Timer>();
		internal readonly List<Host.Routine> routines = new List<Host.Routine>();

		public void Invoke (string method, float time) { invokes.Add(new Host.Timer { method = method, at = Time.time + time }); }

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var r = new Host.Routine { body = routine };
			routines.Add(r);
			Host.Advance(this, r);
			return new Coroutine();
		}
		public Coroutine StartCoroutine (string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public static void print (object message) { Debug.Log(message); }
	}

	public class Coroutine {}
	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				// Keeps the world pose, as the engine does.
				Vector3 p = position; Quaternion r = rotation;
				if (parentValue != null) parentValue.children.Remove(this);
				else Host.roots.Remove(gameObject);
				parentValue = value;
				if (value != null) value.children.Add(this);
				else Host.roots.Add(gameObject);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int i) { return children[i]; }
		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }

		public Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Translate (Vector3 d) { Translate(d, Space.Self); }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate (Vector3 d, Space space) { position += space == Space.Self ? TransformDirection(d) : d; }
		public void Rotate (Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate (float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
		public void Rotate (Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
		}
		public void LookAt (Vector3 target) { if ((target - position).sqrMagnitude > 1e-9f) rotation = Quaternion.LookRotation(target - position); }
		public void LookAt (Transform target) { LookAt(target.position); }

		// A name, or a path of names below this transform.
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		internal override void CopyTo (Component copy, Func<object, object> map)
		{
			var t = (Transform)copy;
			t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
		}
	}

	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute {}
	/// <summary>
	/// The required type is ignored in this stub, so AddComponent does not add it, unlike Unity,
	/// which adds the required component along with the one that asks for it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent (Type t) {} }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute {}
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu (string menu) {} }

	// Instantiate's copy of a hierarchy: each object and component anew, field values copied, and
	// references into the original hierarchy pointed at the copy.
	static class Cloner
	{
		internal static GameObject Clone (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			Func<object, object> remap = null;
			remap = v =>
			{
				object m;
				if (v != null && map.TryGetValue(v, out m)) return m;
				var arr = v as Array;
				if (arr != null && arr.GetType().GetElementType() != null)
				{
					var na = (Array)arr.Clone();
					for (int i = 0; i < na.Length; i++) na.SetValue(remap(arr.GetValue(i)), i);
					return na;
				}
				return v;
			};
			foreach (var pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component) ((Component)pair.Key).CopyTo((Component)pair.Value, remap);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (Host.inFrame)
				foreach (Component c in copy.GetComponentsInChildren(typeof(Component)))
					if (c.gameObject.activeInHierarchy) Host.Awaken(c);
			return copy;
		}

		static GameObject CopyTree (GameObject o, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(o.name) { tag = o.tag, activeSelfValue = o.activeSelfValue };
			map[o] = g;
			map[o.transform] = g.transform;
			if (parent != null) { Host.roots.Remove(g); g.transform.parentValue = parent; parent.children.Add(g.transform); }
			foreach (Component c in o.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					n.owner = g;
					g.components.Add(n);
					map[c] = n;
				}
			foreach (Transform child in o.transform.children) CopyTree(child.gameObject, g.transform, map);
			return g;
		}
	}
}
