// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the scripts call, as state. PlayerLoop runs their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object o) { PlayerLoop.destroys.Add(o); }

		// The components of that type on active objects.
		public static Object[] FindObjectsOfType(Type type)
		{
			return PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be passed here, and a component throws an
			// InvalidCastException, while Unity copies the component's whole object and returns
			// the copied component.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject g in copy.Tree(false).ToList())
				g.Activated();
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> tree = Tree(true).Where(g => g.activeInHierarchy == active).ToList();
			active = value;
			foreach (GameObject g in tree.Where(g => g.activeInHierarchy == value))
				if (value) g.Activated(); else g.Deactivated();
		}

		internal void Activated()
		{
			foreach (Component c in components.ToList())
				c.Activated();
		}

		void Deactivated()
		{
			foreach (Behaviour b in components.OfType<Behaviour>().ToList())
				if (b.enabled) PlayerLoop.Send(b, "OnDisable");
		}

		// This object and all below it, depth first.
		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Tree(includeInactive))
					yield return g;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components.Skip(1))
				copy.components.Add(c.Clone(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) c.Activated();
			return c;
		}

		public T GetComponent<T>() where T : Component { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// Active objects only; "A/B" goes from the root object A down to its child B.
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Split(new[] { '/' }, 2);
				GameObject root = PlayerLoop.objects.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
				Transform found = root ? root.transform.Find(parts[1]) : null;
				return found && found.gameObject.activeInHierarchy ? found.gameObject : null;
			}
			return PlayerLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal virtual void Activated()
		{
			if (!awoken)
			{
				awoken = true;
				PlayerLoop.Send(this, "Awake");
			}
		}

		internal virtual Component Clone(GameObject to)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = to;
			c.awoken = c.started = false;
			return c;
		}

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
					PlayerLoop.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal override void Activated()
		{
			base.Activated();
			if (isEnabled) PlayerLoop.Send(this, "OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			PlayerLoop.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in PlayerLoop.coroutines)
				if (c.owner == this) c.done = true;
		}
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Kept as it is in the world: a parent's rotation does not turn its children here.
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, d = value - parent.position;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}
	}
}
