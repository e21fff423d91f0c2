// Stand-in for the Unity engine's object model and player loop: Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour, ScriptableObject, coroutines and the scene loop that calls the
// Unity messages scripts define. A plain working engine for the game's scripts; Unity is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every GameObject in one static list and drives scripts through reflection:
	/// Component.Call finds a message method by name on the component's type chain and invokes it,
	/// starting a coroutine when it returns an IEnumerator. Activation changes walk the transform
	/// tree and send Awake, OnEnable and OnDisable to the scripts whose objects change state.
	/// EngineLoop.LoadScene destroys non-persistent roots, runs the host's builder with Wake held
	/// back by the building flag, then activates what was built. Each Frame then sends Start, fixed
	/// steps, Update, coroutines, LateUpdate and OnGUI in that order.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string _name = string.Empty;
		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : ((object)o == null && this == null); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (g != null) g.transform.root.gameObject.persistent = true;
		}
	}

	public class ScriptableObject : Object { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool activeSelfFlag = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>Active objects by name, or by an "a/b" path below an active object named a.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject g in all.ToArray())
			{
				if (g.destroyed || g.name != parts[0] || !g.activeInHierarchy) continue;
				if (parts.Length == 1) return g;
				Transform t = g.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			if (destroyed || activeSelfFlag == value) return;
			List<GameObject> tree = new List<GameObject>();
			transform.CollectTree(tree);
			List<GameObject> before = tree.FindAll(g => g.activeInHierarchy);
			activeSelfFlag = value;
			foreach (GameObject g in tree)
			{
				bool was = before.Contains(g);
				if (value && !was && g.activeInHierarchy) g.Activated();
				else if (!value && was) g.Deactivated();
			}
		}

		internal void Activated()
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (destroyed || !activeInHierarchy) return;
				b.Wake();
			}
		}

		internal void Deactivated()
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				b.StopAllCoroutines();
				if (b.awoken && b.enabled) b.Call("OnDisable");
			}
		}

		internal List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<GameObject> tree = new List<GameObject>();
			transform.CollectTree(tree);
			List<T> found = new List<T>();
			foreach (GameObject g in tree)
			{
				if (!includeInactive && !g.activeInHierarchy) continue;
				foreach (Component c in g.components) if (c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy && !EngineLoop.building) ((MonoBehaviour)c).Wake();
			return c;
		}

		/// <summary>
		/// Destruction here is immediate and sends no OnDestroy message, unlike Unity, which calls
		/// OnDestroy on the scripts of a destroyed or unloaded object.
		/// </summary>
		internal void DestroyTree()
		{
			if (destroyed) return;
			if (activeInHierarchy) SetActive(false);
			List<GameObject> tree = new List<GameObject>();
			transform.CollectTree(tree);
			if (transform.parent != null) transform.parent.children.Remove(transform);
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				all.Remove(g);
			}
		}

		/// <summary>Calls the named method on every component that has it, private ones too.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (destroyed || !activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed) continue;
				if (c.Call(methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		/// <summary>A component's name is its object's.</summary>
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static MethodInfo Method(Type type, string methodName)
		{
			string key = type.FullName + ":" + methodName;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == methodName && mi.GetParameters().Length <= 1) { m = mi; break; }
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Invokes a script message; an exception is logged as Unity does, and play goes on.</summary>
		internal bool Call(string methodName, object arg = null)
		{
			MethodInfo m = Method(GetType(), methodName);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (result is IEnumerator && this is MonoBehaviour) ((MonoBehaviour)this).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				// Only world position and rotation are kept on reparenting; localScale stays as it
				// was, unlike Unity, whose parent setter also adjusts the local scale to keep the
				// world scale.
				Vector3 p = position; Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void LookAt(Vector3 target) { if ((target - position).sqrMagnitude > 1e-8f) rotation = Quaternion.LookRotation(target - position); }
		public void LookAt(Transform target) { LookAt(target.position); }

		/// <summary>A child by name or "a/b" path, inactive ones included.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		internal void CollectTree(List<GameObject> list)
		{
			list.Add(gameObject);
			foreach (Transform c in children) c.CollectTree(list);
		}
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				MonoBehaviour m = this as MonoBehaviour;
				if (m != null && m.awoken && gameObject.activeInHierarchy) m.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame : YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal string methodName;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal bool endOfFrame;
		internal int resumeFrame;
		internal bool done;

		/// <summary>Runs to the next yield and records what it waits for.</summary>
		internal void Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { done = true; return; }
			object y = routine.Current;
			endOfFrame = y is WaitForEndOfFrame;
			resumeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
			// Any other yielded value, a Coroutine included, resumes on the next frame, unlike
			// Unity, where yielding a started Coroutine waits until that coroutine finishes.
			resumeFrame = Time.frameCount + 1;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled && !destroyed && gameObject.activeInHierarchy) Call("OnEnable");
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Method(GetType(), methodName);
			Coroutine c = StartCoroutine((IEnumerator)m.Invoke(this, null));
			c.methodName = methodName;
			return c;
		}
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			coroutines.Add(c);
			c.Step();
			if (c.endOfFrame) c.resumeFrame = Time.frameCount;
			return c;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines) if (c.methodName == methodName) c.done = true;
			coroutines.RemoveAll(c => c.done);
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
		}
	}

	/// <summary>
	/// The player loop: builds a scene through the host's builder, calls Awake and OnEnable on its
	/// active objects, then runs frames (Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI,
	/// end-of-frame coroutines), and performs a pending Application.LoadLevel at the frame's end.
	/// </summary>
	public static class EngineLoop
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool building;
		internal static string pendingScene;
		public static bool quitRequested;
		static float fixedAccumulator;

		public static void LoadScene(string sceneName)
		{
			pendingScene = null;
			foreach (GameObject g in GameObject.all.ToArray())
				if (!g.destroyed && !g.transform.root.gameObject.persistent && g.transform.parent == null) g.DestroyTree();
			Application.loadedLevelName = sceneName;
			Time.levelLoadTime = Time.time;
			int first = GameObject.all.Count;
			building = true;
			try { scenes[sceneName](); }
			finally { building = false; }
			Debug.Log("[engine] scene " + sceneName + " loaded");
			foreach (GameObject g in GameObject.all.GetRange(first, GameObject.all.Count - first))
				if (!g.destroyed && g.activeInHierarchy) g.Activated();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.all.ToArray())
				if (!g.destroyed && g.activeInHierarchy) list.AddRange(g.Behaviours());
			return list;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Live())
				if (!b.destroyed && b.enabled && b.started && b.gameObject.activeInHierarchy) b.Call(message);
		}

		/// <summary>An object by "a/b" path, inactive ones too; a root object is preferred for the first name.</summary>
		public static GameObject FindAny(string path)
		{
			string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
			List<GameObject> named = GameObject.all.FindAll(g => !g.destroyed && g.name == parts[0]);
			named.Sort((a, b) => (a.transform.parent == null ? 0 : 1) - (b.transform.parent == null ? 0 : 1));
			foreach (GameObject g in named)
			{
				if (parts.Length == 1) return g;
				Transform t = g.transform.Find(parts[1]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public static string PathOf(GameObject g)
		{
			return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
		}

		/// <summary>Sends a message to every live script, as the engine does for OnApplicationPause.</summary>
		public static void Broadcast(string message, object arg)
		{
			foreach (MonoBehaviour b in Live()) if (!b.destroyed) b.Call(message, arg);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (MonoBehaviour b in Live())
				foreach (Coroutine c in b.coroutines.ToArray())
				{
					if (c.done || c.endOfFrame != endOfFrame || c.resumeFrame > Time.frameCount || Time.time < c.resumeAt) continue;
					if (!b.gameObject.activeInHierarchy || b.destroyed) break;
					c.Step();
					if (c.done) b.coroutines.Remove(c);
				}
		}

		public static void Frame(float seconds)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.frameDeltaTime = seconds * Time.timeScale;
			Time.time += Time.frameDeltaTime;
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					b.Call("Start");
				}
			fixedAccumulator += Time.frameDeltaTime;
			// Every accumulated fixed step runs, with no cap, unlike Unity, which limits a frame's
			// catch-up through Time.maximumDeltaTime.
			while (fixedAccumulator >= Time.fixedDeltaTime)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				try { Send("FixedUpdate"); }
				finally { Time.inFixedStep = false; }
			}
			Send("Update");
			RunCoroutines(false);
			Send("LateUpdate");
			// OnGUI is sent once per frame with no event, unlike Unity, which calls it at least
			// twice a frame, for layout and repaint, and again for each input event.
			Send("OnGUI");
			RunCoroutines(true);
			Input.EndFrame();
			if (pendingScene != null) LoadScene(pendingScene);
			PlayerPrefs.Save();
		}
	}
}
