// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with only the members the game calls. A destroyed object compares equal to null, as
// in Unity. Transforms hold a position and rotation; there is no scale, and a parent's rotation
// does not turn its children.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		internal bool mDestroyed;
		private string mName;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.mDestroyed;
			bool bNull = (object)b == null || b.mDestroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, true, position, rotation); }
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DestroyObject(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.mKept = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActive = true;
		internal bool mInScene;
		internal bool mKept;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			mInScene = !Engine.sBuildingPrefab;
			transform = new Transform();
			transform.gameObject = this;
			mComponents.Add(transform);
			Engine.Register(this);
		}

		public bool activeInHierarchy {
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) {
			mActive = value;
			if (value) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			mComponents.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in mComponents) if (c is T t) return t;
			return default(T);
		}
		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>();
			if (activeInHierarchy) Collect(this, found);
			return found.ToArray();
		}
		private static void Collect<T>(GameObject go, List<T> found) {
			foreach (Component c in go.mComponents) if (c is T t) found.Add(t);
			foreach (Transform child in go.transform.mChildren) if (child.gameObject.mActive) Collect(child.gameObject, found);
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.sObjects.ToArray())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage(string methodName) {
			foreach (Component c in mComponents.ToArray()) Engine.Call(c, methodName);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object {
		internal bool mAwoken, mStarted;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
	}

	public class Transform : Component {
		internal readonly List<Transform> mChildren = new List<Transform>();
		private Transform mParent;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 world = position;
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null) value.mChildren.Add(this);
				position = world;
			}
		}
		public Transform GetChild(int index) { return mChildren[index]; }
		public int childCount { get { return mChildren.Count; } }
		/// <summary>
		/// This adds the angles to the Euler angles, while Unity's Rotate turns by them in local
		/// space; the two agree only for turns about a single axis.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { rotation = Quaternion.Euler(rotation.eulerAngles + eulerAngles); }
		public bool active { set { gameObject.SetActive(value); } }
	}
}
