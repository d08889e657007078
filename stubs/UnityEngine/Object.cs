// Stand-in for the Unity engine (not Unity itself): objects, components and the scene they live in,
// with only the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Unlike Unity, which destroys at the end of the current frame, this stub removes the
		/// object at once, so code later in the same frame already sees null.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject go) {
				go.Destroy();
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keptOnLoad = true;
		}

		public static Object FindObjectOfType(System.Type type) {
			foreach (GameObject go in GameObject.all) {
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c) && go.activeInHierarchy)
						return c;
				}
			}
			return null;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Unity calls OnEnable or OnDisable here; this stub only sets the flag.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>Adds the component and calls its Awake at once, as the engine does.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t)
					return t;
			}
			return default(T);
		}

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in all) {
				if (go.name == name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour)
					received |= Engine.Call(c, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal void Destroy() {
			foreach (Transform child in transform)
				child.gameObject.Destroy();
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		// The Unity 4 shortcuts.
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName) {
			Engine.RunCoroutine(this, (IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Schedule(this, methodName, time, repeatRate);
		}

		public void Invoke(string methodName, float time) {
			Engine.Schedule(this, methodName, time, -1f);
		}
	}

	public class Transform : Component, IEnumerable {
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			// Unlike Unity, the world position here ignores the parents' rotation and scale; only
			// their positions add up.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
			}
		}

		/// <summary>A direct child by name.</summary>
		public Transform Find(string name) {
			foreach (Transform child in children) {
				if (child.name == name)
					return child;
			}
			return null;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
