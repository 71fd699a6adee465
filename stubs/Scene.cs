// Stand-in for Unity's camera, physics, rendering, animation and GUI components, with only the
// members the game calls. The camera is orthographic; colliders are axis-aligned boxes; nothing
// is drawn: renderers, materials, textures and animations only hold their state.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				foreach (Camera c in Engine.All<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		private float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * HalfWidth, c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / HalfWidth + 1f) / 2f, ((p.y - c.y) / orthographicSize + 1f) / 2f, p.z - c.z);
		}

		/// <summary>
		/// The ray always points along world +z, while Unity's follows the way the camera faces.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		/// <summary>
		/// Unity's short overload skips the Ignore Raycast layer; the mask -1 here takes every
		/// layer.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }

		/// The nearest enabled box collider of an active object on a layer in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (BoxCollider box in Engine.All<BoxCollider>()) {
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float d = box.Entry(ray);
				if (d >= 0f && d <= distance && (!hit || d < hitInfo.distance)) {
					hitInfo.collider = box;
					hitInfo.distance = d;
					hit = true;
				}
			}
			return hit;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		/// The distance along the ray to where it enters the box, or -1 when it misses.
		internal float Entry(Ray ray) {
			Vector3 c = transform.position + center;
			float near = 0f, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - size.x / 2f, c.y - size.y / 2f, c.z - size.z / 2f }, hi = { c.x + size.x / 2f, c.y + size.y / 2f, c.z + size.z / 2f };
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > near) near = t1;
				if (t2 < far) far = t2;
				if (near > far) return -1f;
			}
			return near;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Shader : Object {
		/// <summary>
		/// Any name makes a new shader here, while Unity gives null for a name it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { }
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class AnimationState {
		public float speed = 1f;
	}

	public class Animation : Behaviour {
		private readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
		public string playing;

		/// <summary>
		/// An unknown name makes a new state here, while Unity gives null.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!mStates.TryGetValue(name, out AnimationState state)) mStates[name] = state = new AnimationState();
				return state;
			}
		}
		public bool Play(string animationName) {
			playing = animationName;
			return true;
		}
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement {
		public string text = "";
	}

	public class GUITexture : GUIElement {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		/// In pixels around the object's viewport position; a blank placeholder's is empty.
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) {
			Vector3 p = transform.position;
			Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return enabled && r.Contains(screenPosition);
		}
	}

	public class GUILayer : Behaviour { }
}
