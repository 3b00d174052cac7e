// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, Instantiate and
// Destroy. Not the engine; it holds the scene so the game's scripts can run on a console host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which gives the clone that
		/// rotation.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, position, rotation, null);
		}

		/// <summary>Clones the whole hierarchy into the scene; Awake runs at once on its active parts.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
		{
			GameObject copy = Engine.Clone(original, original.name + "(Clone)", parent);
			copy.transform.position = position;
			Engine.Awaken(copy);
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj != null) Engine.destroyQueue.Add(obj); }

		/// <summary>
		/// Here a child marks its whole root as kept, while Unity applies DontDestroyOnLoad only to
		/// root objects and warns when given a child.
		/// </summary>
		public static void DontDestroyOnLoad(GameObject target) { target.transform.root.gameObject.keep = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, inScene, keep;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		/// <summary>A new object is a template (a prefab) outside the scene until it is instantiated.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		/// <summary>Host's use, when it builds prefabs.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// AddComponent here runs no Awake, unlike Unity, which calls Awake on a new script at
			// once when its object is active.
			T c = new T();
			Attach(c);
			return c;
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value && inScene) Engine.Awaken(this);
		}

		internal Component GetComponent(Type t) { return components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		/// <summary>The object itself first, then its children depth-first; active objects only.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			return Engine.Tree(this).Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.Where(c => !c.destroyed).OfType<T>()).ToArray();
		}

		/// <summary>
		/// Find here matches the whole name only, while Unity reads a name containing '/' as a
		/// path; an undefined tag gives null here, where Unity throws.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs at once up to its first yield, then once a frame after the Updates.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			// Whatever a coroutine yields is ignored here: each step waits exactly one frame, so
			// WaitForSeconds and the like do not wait their time as they do in Unity.
			if (routine.MoveNext()) Engine.coroutines.Add(c);
			return c;
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 local;
		public Vector3 localScale = Vector3.one;
		public float angle;

		public Vector3 position
		{
			// World position here is the parents' positions plus the local one, with no parent
			// scale or rotation applied, unlike Unity.
			get { return _parent == null ? local : _parent.position + local; }
			set { local = _parent == null ? value : value - _parent.position; }
		}
		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 eulerAngles { get { return new Vector3(0, 0, angle); } }

		/// <summary>Size in the world: this scale times the parents' scales.</summary>
		public Vector3 lossyScale
		{
			get
			{
				Vector3 p = _parent == null ? Vector3.one : _parent.lossyScale;
				return new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z);
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Keeps the world position, as the engine does.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }
		/// <summary>
		/// Only z turns, and % keeps the sign, so angle and eulerAngles.z can be negative here,
		/// where Unity reports angles from 0 to 360.
		/// </summary>
		public void Rotate(float x, float y, float z) { angle = (angle + z) % 360; }
	}

	/// <summary>The host's side of the engine: the scene, the frame loop, scenes and resources.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, GameObject> scenes = new Dictionary<string, GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static string pendingScene;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Told the name of each scene as it loads.</summary>
		public static Action<string> SceneLoaded;
		internal static int frameCount { get; private set; }

		public static void RegisterScene(string name, GameObject root) { scenes[name] = root; }
		public static void RegisterResource(string name, Object asset) { resources[name] = asset; }

		/// <summary>Empties the scene and the clock, for a fresh start.</summary>
		public static void Reset()
		{
			scene.Clear(); destroyQueue.Clear(); coroutines.Clear(); scenes.Clear(); resources.Clear();
			pendingScene = null; frameCount = 0;
			Time.Reset();
			Input.Clear();
		}

		/// <summary>Every object of the scene that is alive and active.</summary>
		public static IEnumerable<GameObject> Live() { return scene.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

		internal static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (Transform t in g.transform.children.ToList())
				foreach (GameObject c in Tree(t.gameObject)) yield return c;
		}

		/// <summary>One frame: Starts, Updates, coroutines, destroys, then a pending scene load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.Tick();
			List<MonoBehaviour> all = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour m in all)
			{
				if (Runs(m) && !m.started) { m.started = true; Call(m, "Start"); }
			}
			foreach (MonoBehaviour m in all)
			{
				if (Runs(m) && m.started) Call(m, "Update");
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext()) coroutines.Remove(c);
			}
			FlushDestroys();
			if (pendingScene != null) LoadNow();
		}

		static bool Runs(MonoBehaviour m) { return !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy; }

		/// <summary>
		/// Destroyed scripts get no OnDestroy call here, unlike Unity.
		/// </summary>
		internal static void FlushDestroys()
		{
			List<Object> queue = destroyQueue.ToList();
			destroyQueue.Clear();
			foreach (Object o in queue)
			{
				if (o.destroyed) continue;
				if (!(o is GameObject g))
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
					continue;
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				foreach (GameObject d in Tree(g).ToList())
				{
					d.destroyed = true;
					foreach (Component c in d.components) c.destroyed = true;
					scene.Remove(d);
				}
			}
		}

		static void LoadNow()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in scene.Where(g => g.transform.parent == null && !g.keep).ToList()) Object.Destroy(g);
			FlushDestroys();
			coroutines.RemoveAll(c => c.owner.destroyed);
			GameObject root = Clone(scenes[name], scenes[name].name, null);
			SceneLoaded?.Invoke(name);
			Awaken(root);
		}

		static MethodInfo Find(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type k = t; k != typeof(MonoBehaviour) && m == null; k = k.BaseType)
				m = k.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[(t, name)] = m;
		}

		static void Call(MonoBehaviour m, string name)
		{
			MethodInfo mi = Find(m.GetType(), name);
			if (mi == null) return;
			try { mi.Invoke(m, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>Awake, once, on each active component of the object and its children.</summary>
		internal static void Awaken(GameObject g)
		{
			foreach (GameObject o in Tree(g).ToList())
				foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (m.awoken || m.destroyed || !o.activeInHierarchy) continue;
					m.awoken = true;
					Call(m, "Awake");
				}
		}

		/// <summary>Copies a hierarchy into the scene: new components, serialized fields copied, and
		/// references inside the hierarchy pointed at the copies.</summary>
		internal static GameObject Clone(GameObject src, string name, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject copy = Copy(src, map, pairs, parent);
			copy.name = name;
			foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
			return copy;
		}

		static GameObject Copy(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs, Transform parent)
		{
			GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active, inScene = true };
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localScale = src.transform.localScale;
			g.transform.angle = src.transform.angle;
			scene.Add(g);
			foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform t in src.transform.children) Copy(t.gameObject, map, pairs, g.transform);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool script = from is MonoBehaviour;
			for (Type k = from.GetType(); k != typeof(Component); k = k.BaseType)
			{
				if (script && k == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
					if (script && (!serialized || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		/// <summary>
		/// Only arrays are copied for each clone; a List field still points at the original's list
		/// here, while Unity gives each clone its own copy.
		/// </summary>
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			return value;
		}
	}
}
