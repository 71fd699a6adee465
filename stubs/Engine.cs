// Stand-in for the Unity player itself: the frame loop, the life cycle of scripts (Awake, Start,
// Update, Invoke), scene loading, prefabs and Instantiate, Application and Resources. The host
// (example/ or a test) registers the scenes and prefabs and calls Frame; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		private static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		private static readonly List<Component> sAwakeQueue = new List<Component>();
		private static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> sPrefabs = new Dictionary<string, Object>();
		private static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		private class Invocation { public MonoBehaviour target; public string method; public float time, rate; }
		private static readonly List<Invocation> sInvokes = new List<Invocation>();
		internal static bool sBuildingPrefab;
		private static int sLoading;
		internal static string sPendingLevel;
		public static bool QuitRequested;

		public static void RegisterScene(string name, Action build) { sScenes[name] = build; }

		/// Builds a prefab outside the scene (no Awake, Start, Update or Find) and registers it
		/// for Resources.Load under its name.
		public static GameObject BuildPrefab(string name, Func<GameObject> build) {
			sBuildingPrefab = true;
			try {
				GameObject root = build();
				root.name = name;
				sPrefabs[name] = root;
				return root;
			} finally { sBuildingPrefab = false; }
		}

		/// The active components of type T in the scene, in the order they were created.
		public static List<T> All<T>() {
			List<T> found = new List<T>();
			foreach (GameObject go in sObjects.ToArray())
				if (go.activeInHierarchy) foreach (Component c in go.mComponents) if (c is T t) found.Add(t);
			return found;
		}

		/// Removes every object, kept ones too, and all pending work: a fresh player.
		public static void Reset() {
			foreach (GameObject go in sObjects.ToArray()) Destroy(go);
			sInvokes.Clear();
			sAwakeQueue.Clear();
			sPendingLevel = null;
			QuitRequested = false;
			Input.Clear();
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			bool started = true;
			while (started && sPendingLevel == null) {
				started = false;
				foreach (MonoBehaviour b in sBehaviours.ToArray()) {
					if (!Runs(b) || b.mStarted) continue;
					b.mStarted = started = true;
					Call(b, "Start");
					if (sPendingLevel != null) break;
				}
			}
			foreach (MonoBehaviour b in sBehaviours.ToArray()) {
				// In Unity the other scripts still get this frame's Update after a level load is
				// asked for; here a pending level stops the remaining Updates and Invokes of the
				// frame at once.
				if (sPendingLevel != null) break;
				if (Runs(b) && b.mStarted) Call(b, "Update");
			}
			foreach (Invocation inv in sInvokes.ToArray()) {
				if (sPendingLevel != null) break;
				if (inv.target.mDestroyed) { sInvokes.Remove(inv); continue; }
				inv.time -= deltaTime;
				if (inv.time > 0f) continue;
				if (inv.rate < 0f) sInvokes.Remove(inv); else inv.time += inv.rate;
				Call(inv.target, inv.method);
			}
			Input.EndFrame();
			if (sPendingLevel != null) LoadPendingLevel();
		}

		private static bool Runs(MonoBehaviour b) {
			return !b.mDestroyed && b.enabled && b.gameObject.mInScene && b.gameObject.activeInHierarchy;
		}

		private static void LoadPendingLevel() {
			string name = sPendingLevel;
			sPendingLevel = null;
			foreach (GameObject go in sObjects.ToArray())
				if (go.transform.parent == null && !go.mKept) Destroy(go);
			sInvokes.RemoveAll(inv => inv.target.mDestroyed);
			Application.loadedLevelName = name;
			sLoading++;
			try { sScenes[name](); } finally { sLoading--; }
			FlushAwake();
		}

		internal static void Register(GameObject go) { if (go.mInScene) sObjects.Add(go); }

		internal static void Added(Component c) {
			if (!c.gameObject.mInScene) return;
			if (c is MonoBehaviour b) sBehaviours.Add(b);
			sAwakeQueue.Add(c);
			if (sLoading == 0) FlushAwake();
		}

		internal static void AwakeTree(GameObject go) {
			if (!go.mInScene) return;
			foreach (Component c in go.GetComponentsInChildren<Component>()) if (!c.mAwoken) sAwakeQueue.Add(c);
			if (sLoading == 0) FlushAwake();
		}

		private static void FlushAwake() {
			while (sAwakeQueue.Count > 0) {
				Component c = sAwakeQueue[0];
				sAwakeQueue.RemoveAt(0);
				if (c.mAwoken || c.mDestroyed || !c.gameObject.activeInHierarchy) continue;
				c.mAwoken = true;
				Call(c, "Awake");
			}
		}

		/// Calls a method by name, private ones and those of base classes included, as Unity
		/// sends its messages.
		internal static void Call(Component target, string methodName) {
			Type type = target.GetType();
			string key = type.FullName + "." + methodName;
			if (!sMethods.TryGetValue(key, out MethodInfo method)) {
				for (Type t = type; method == null && t != null && t != typeof(Component); t = t.BaseType)
					method = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				sMethods[key] = method;
			}
			if (method == null) return;
			try { method.Invoke(target, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate) {
			sInvokes.Add(new Invocation { target = target, method = method, time = time, rate = rate });
		}

		internal static void Destroy(Object obj) {
			if ((object)obj == null || obj.mDestroyed) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.mChildren.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.mComponents.ToArray()) Destroy(c);
				if ((object)go.transform.parent != null) go.transform.parent.mChildren.Remove(go.transform);
				sObjects.Remove(go);
				go.mDestroyed = true;
			} else if (obj is Component c) {
				c.gameObject.mComponents.Remove(c);
				if (c is MonoBehaviour b) sBehaviours.Remove(b);
				c.mDestroyed = true;
			}
		}

		/// Instantiate: copies the object with its children and components into the scene. The
		/// copy's serialized fields (public ones of plain, engine and object types, and arrays of
		/// them) are copied, references into the original pointing into the copy.
		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			sLoading++;
			try {
				copy = CloneTree(source, null, map);
				copy.name = source.name + "(Clone)";
				if (place) {
					copy.transform.position = position;
					copy.transform.rotation = rotation;
				}
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			} finally { sLoading--; }
			FlushAwake();
			return original is GameObject ? copy : map[original];
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.mActive = source.mActive;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.mComponents)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			foreach (Transform child in source.transform.mChildren) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || !Serialized(f.FieldType)) continue;
					object value = f.GetValue(from);
					if (value is Array array) {
						Array copied = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++) copied.SetValue(Remap(array.GetValue(i), map), i);
						value = copied;
					}
					f.SetValue(to, Remap(value, map));
				}
			}
		}

		/// <summary>
		/// List fields and custom serializable classes fail this test, and private fields marked
		/// SerializeField are never read, so a copy keeps their defaults; Unity's Instantiate
		/// copies all three.
		/// </summary>
		private static bool Serialized(Type type) {
			if (type.IsArray) return type.GetArrayRank() == 1 && Serialized(type.GetElementType());
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
				|| (type.IsValueType && type.Namespace == "UnityEngine");
		}

		private static object Remap(object value, Dictionary<Object, Object> map) {
			return value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
		}
	}

	public static class Application {
		public static string loadedLevelName;
		/// Ends the frame's work; the scene is replaced when the frame ends.
		public static void LoadLevel(string name) { Engine.sPendingLevel = name; }
		/// <summary>
		/// Only prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		/// <summary>
		/// Nothing closes here: the call is printed and QuitRequested is set for the host to check,
		/// where Unity quits the player.
		/// </summary>
		public static void Quit() {
			Console.WriteLine("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			Engine.sPrefabs.TryGetValue(path, out Object prefab);
			return prefab;
		}
	}
}
