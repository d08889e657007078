// Stand-in for the Unity engine (not Unity itself): the components the game's scripts use. It renders
// nothing, simulates no physics and plays no sound; it keeps the state the scripts set and read.
namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		/// <summary>The camera on the active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.all) {
					if (go.tag == "MainCamera" && go.activeInHierarchy)
						return go.GetComponent<Camera>();
				}
				return null;
			}
		}

		/// <summary>The orthographic projection: viewport 0..1 spans the view around the camera.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 v) {
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x * 2f - 1f) * halfWidth, p.y + (v.y * 2f - 1f) * orthographicSize, p.z + v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) {
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}
	}

	public class Collider2D : Behaviour {
		internal virtual bool Holds(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;

		internal override bool Holds(Vector2 point) {
			Vector3 p = transform.position;
			return System.Math.Abs(point.x - p.x) <= size.x / 2f && System.Math.Abs(point.y - p.y) <= size.y / 2f;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override bool Holds(Vector2 point) {
			Vector3 p = transform.position;
			float dx = point.x - p.x, dy = point.y - p.y;
			return dx * dx + dy * dy <= radius * radius;
		}
	}

	/// <summary>No points are set by the game, so it holds no point.</summary>
	public class PolygonCollider2D : Collider2D {
	}

	public static class Physics2D {
		/// <summary>An enabled collider on an active object whose area holds the point.</summary>
		public static Collider2D OverlapPoint(Vector2 point) {
			foreach (GameObject go in GameObject.all) {
				foreach (Component c in go.components) {
					if (c is Collider2D col && col.enabled && go.activeInHierarchy && col.Holds(point))
						return col;
				}
			}
			return null;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		private bool sleeping;

		public bool IsSleeping() { return sleeping; }

		/// <summary>A sleeping body keeps no velocity.</summary>
		public void Sleep() { sleeping = true; velocity = Vector2.zero; }

		public void WakeUp() { sleeping = false; }
	}

	/// <summary>Parameters kept by name; a trigger reads true through GetBool until it is reset.</summary>
	public class Animator : Behaviour {
		private readonly System.Collections.Generic.Dictionary<string, bool> parameters = new System.Collections.Generic.Dictionary<string, bool>();
		public float speed = 1f;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { bool value; return parameters.TryGetValue(name, out value) && value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }
	}

	/// <summary>A played sound stays playing until stopped.</summary>
	public class AudioSource : Behaviour {
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}
