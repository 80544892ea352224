// Stand-in for the Unity engine: the objects, components and frame loop that the game's scripts
// call, run as the engine runs them. It draws, simulates and plays nothing.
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

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? b && ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; }
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			activeSelf = true;
			all.Add(this);
			transform = new Transform { gameObject = this };
			components.Add(transform);
			foreach (Type t in types)
				AddComponent(t);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }

		public void SetActive(bool value)
		{
			activeSelf = value;
			// Unity calls OnEnable on every activation and OnDisable on deactivation; here only a
			// first activation does anything, running Awake and OnEnable once.
			if (activeInHierarchy && !Engine.building)
				Engine.Awake(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// Like the engine's serializer, public strings and arrays are never left null.
			foreach (FieldInfo f in type.GetFields())
				if (f.GetValue(c) == null && (f.FieldType == typeof(string) || f.FieldType.IsArray))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : "");
			components.Add(c);
			if (activeInHierarchy && !Engine.building)
				Engine.Awake(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A component without the method is passed over, and if none has it nothing happens,
			// where Unity's SendMessage by default logs an error.
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here; in Unity, setting enabled also calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			// Unity keeps the world position when the parent changes; here localPosition is kept,
			// so the object moves with its new parent.
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Parent position plus local only: unlike Unity, the parent's rotation and scale play
			// no part, and rotation is not combined with the parent's.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
				if ((t = t.children.Find(c => c.name == part)) == null)
					return null;
			return t;
		}

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
	}

	/// <summary>
	/// The frame loop: scene loads, Awake, Start, FixedUpdate, Update and coroutines.
	/// </summary>
	internal static class Engine
	{
		public const float frameTime = 0.02f;
		internal static bool building;
		internal static string sceneToLoad;
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), (MethodInfo method, bool takesValue)> methods = new Dictionary<(Type, string), (MethodInfo, bool)>();

		class Routine
		{
			public Component owner;
			public IEnumerator body;
		}

		internal static void Call(Component c, string methodName, object value = null)
		{
			var key = (c.GetType(), methodName);
			if (!methods.TryGetValue(key, out var found))
			{
				MethodInfo m = null;
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods[key] = found = (m, m != null && m.GetParameters().Length > 0);
			}
			if (found.method == null)
				return;
			try
			{
				found.method.Invoke(c, found.takesValue ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				// As in the engine, an exception is logged and the frame goes on.
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken)
				return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled)
				Call(mb, "OnEnable");
		}

		internal static void Awake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				Awake(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Awake(child.gameObject);
		}

		static void LoadScene()
		{
			string scene = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject go in GameObject.all.ToArray())
			{
				GameObject root = go;
				while (root.transform.parent != null)
					root = root.transform.parent.gameObject;
				if (root.kept)
					continue;
				foreach (Component c in go.components)
					Call(c, "OnDestroy");
				go.destroyed = true;
				GameObject.all.Remove(go);
			}
			Application.loadedLevelName = scene;
			building = true;
			scenes[scene]();
			building = false;
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null && go.activeSelf)
					Awake(go);
		}

		internal static void Frame()
		{
			if (sceneToLoad != null)
				LoadScene();
			Time.unscaledDeltaTime = frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// A download in flight keeps game time at the pace of real time, as on a device.
			if (WWW.pending > 0)
				System.Threading.Thread.Sleep((int)(frameTime * 1000));
			MonoBehaviour[] live = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToArray();
			foreach (MonoBehaviour b in live)
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					Call(b, "Start");
				}
			// Each frame runs FixedUpdate once, right before Update; Unity runs it zero or more
			// times a frame by a fixed timestep.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in live)
					if (b.isActiveAndEnabled)
						Call(b, message);
			foreach (Routine r in routines.ToArray())
				Step(r);
			Input.down.Clear();
		}

		internal static void StartRoutine(Component owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (r.owner != null && !(r.owner && r.owner.gameObject.activeInHierarchy))
			{
				routines.Remove(r);
				return;
			}
			object wait = r.body.Current;
			if (wait is WaitForSeconds w && Time.time < w.until || wait is WWW www && !www.isDone)
				return;
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				more = false;
			}
			if (!more)
				routines.Remove(r);
			else if (r.body.Current is WaitForSeconds next)
				next.until = Time.time + next.seconds;
		}
	}
}
