// Stand-in for the Unity engine (UnityEngine): the player loop, scenes, coroutines, time, screen,
// log, preferences and the Android bridge. Engine is the small surface the host drives it by.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's player loop, driven by the host: scene builders, one frame at a time, and what
	/// the frame drew and played.
	/// </summary>
	public static class Engine
	{
		public class Drawn
		{
			public string kind, text;
			public Rect rect;
		}

		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static readonly List<string> played = new List<string>();
		public static readonly List<string> errors = new List<string>();
		public static float frameTime = 1f / 30f;
		public static Vector2? tap;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingScene;
		static List<Component> pendingAwake;
		static float fixedTime;

		/// <summary>Active scene objects, the one made last first.</summary>
		internal static IEnumerable<GameObject> ActiveObjects()
		{
			for (int i = objects.Count - 1; i >= 0; i--)
				if (!objects[i].destroyed && objects[i].activeInHierarchy)
					yield return objects[i];
		}

		/// <summary>Takes the object and its children out of the scene, as an asset to instantiate.</summary>
		public static T Prefab<T>(T prefab) where T : Object
		{
			foreach (Transform t in (prefab as GameObject ?? ((Component)(object)prefab).gameObject).transform.Subtree())
			{
				objects.Remove(t.gameObject);
				t.gameObject.inScene = false;
			}
			return prefab;
		}

		/// <summary>Destroys every object, kept ones too, and clears the loop's state.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				Object.Destroy(go);
			ProcessDestroys();
			objects.Clear();
			coroutines.Clear();
			pendingScene = null;
			tap = null;
			drawn.Clear();
			played.Clear();
			errors.Clear();
			Time.time = 0f;
			fixedTime = 0f;
		}

		/// <summary>
		/// Unloads every object not kept by DontDestroyOnLoad, builds the scene, wakes all of its
		/// objects once they all exist, then tells every behaviour that the level was loaded.
		/// </summary>
		public static void LoadScene(string name)
		{
			for (int pass = 0; pass < 3; pass++)
			{
				foreach (GameObject go in objects.Where(g => !g.transform.root.gameObject.keptOnLoad).ToList())
					Object.Destroy(go);
				ProcessDestroys();
			}
			pendingAwake = new List<Component>();
			scenes[name]();
			List<Component> made = pendingAwake;
			pendingAwake = null;
			foreach (Component component in made)
				Introduce(component);
			foreach (MonoBehaviour behaviour in Behaviours().ToList())
				Call(behaviour, "OnLevelWasLoaded", objects.Count);
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.deltaTime = frameTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started).ToList())
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			for (fixedTime += frameTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour behaviour in Started())
					Call(behaviour, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.deltaTime = frameTime;
			}
			foreach (MonoBehaviour behaviour in Started())
				Call(behaviour, "Update");
			foreach (Coroutine coroutine in coroutines.ToList())
				if (!coroutine.done && coroutine.Ready())
					coroutine.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour behaviour in Started())
				Call(behaviour, "LateUpdate");
			drawn.Clear();
			GUI.depth = 0;
			GUI.color = Color.white;
			GUI.skin = null;
			foreach (MonoBehaviour behaviour in Started())
				Call(behaviour, "OnGUI");
			tap = null;
			ProcessDestroys();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
			Time.time += frameTime;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled && b.awakened);
		}

		static List<MonoBehaviour> Started() { return Behaviours().Where(b => b.started).ToList(); }

		/// <summary>
		/// A new component or clone gets Awake and OnEnable at once when its object is active; while
		/// a scene is being built, only once the whole scene exists.
		/// </summary>
		internal static void Introduce(Object made)
		{
			var go = made as GameObject;
			if (go != null)
			{
				foreach (Component component in go.transform.Subtree().SelectMany(t => t.gameObject.components).ToList())
					Introduce(component);
				return;
			}
			var c = (Component)made;
			if (pendingAwake != null)
				pendingAwake.Add(c);
			else if (!c.awakened && c.gameObject.inScene && c.gameObject.activeInHierarchy)
			{
				c.awakened = true;
				Call(c, "Awake");
				var b = c as Behaviour;
				if (b != null && b.isActiveAndEnabled)
					Call(b, "OnEnable");
			}
		}

		/// <summary>After an activation change: Awake where due, then OnEnable or OnDisable.</summary>
		internal static void Reconcile(IEnumerable<Transform> subtree, List<Behaviour> before)
		{
			foreach (Component c in subtree.SelectMany(t => t.gameObject.components).ToList())
			{
				var b = c as Behaviour;
				if (!c.awakened)
					Introduce(c);
				else if (b != null && b.isActiveAndEnabled != before.Contains(b))
					Call(b, b.isActiveAndEnabled ? "OnEnable" : "OnDisable");
			}
		}

		static void ProcessDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object target = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (target.destroyed)
					continue;
				var go = target as GameObject;
				bool whole = go is GameObject;
				IEnumerable<Component> dying = whole ? go.transform.Subtree().SelectMany(t => t.gameObject.components).ToList() : new List<Component> { (Component)target };
				foreach (Behaviour b in dying.OfType<Behaviour>().Where(b => b.isActiveAndEnabled && b.awakened))
					Call(b, "OnDisable");
				foreach (Component c in dying.Where(c => c.awakened))
					Call(c, "OnDestroy");
				foreach (Component c in dying)
				{
					c.destroyed = true;
					if (!whole)
						c.gameObject.components.Remove(c);
					coroutines.RemoveAll(r => ReferenceEquals(r.owner, c));
				}
				if (!whole)
					continue;
				foreach (Transform t in go.transform.Subtree().ToList())
				{
					t.gameObject.destroyed = t.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if ((object)go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
			}
		}

		/// <summary>Calls a message by reflection, private methods too; an exception is logged, as the engine does.</summary>
		internal static void Call(Component target, string methodName, object value = null)
		{
			MethodInfo method = FindMethod(target.GetType(), methodName);
			if (method == null)
				return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
		}

		internal static void LogException(Exception e)
		{
			errors.Add(e.GetType().Name + ": " + e.Message);
			Debug.LogError(e);
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string methodName)
		{
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			return method;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine; it ends with its behaviour's object.</summary>
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		float resumeAt;
		Coroutine waitingFor;

		internal bool Ready()
		{
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
				done = true;
			return !done && (waitingFor != null ? waitingFor.done : Time.time >= resumeAt);
		}

		internal void Step()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				done = true;
				Engine.LogException(e);
			}
			if (done)
				return;
			waitingFor = routine.Current as Coroutine;
			var wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
			// A yield of null resumes next frame.
			if (wait == null && waitingFor == null)
				resumeAt = Time.time + Engine.frameTime / 2f;
		}
	}

	public static class Application
	{
		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 30f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("ERROR: " + message); }
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>Kept in memory; Save() writes them to the file the host names.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static string path;

		public static void Open(string file)
		{
			path = file;
			values.Clear();
			if (file != null && File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { string v; int i; return values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { string v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static void SetString(string key, string value) { values[key] = value; }

		public static void Save()
		{
			if (path != null)
				File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value).ToArray());
		}
	}

	/// <summary>Hands calls to the C# stand-in whose full name is the Java class's name.</summary>
	public class AndroidJavaObject
	{
		protected readonly Type javaClass;

		public AndroidJavaObject(string className, params object[] args)
		{
			javaClass = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			FieldInfo field = javaClass.GetField(fieldName);
			return (T)(field != null ? field.GetValue(null) : javaClass.GetProperty(fieldName).GetValue(null, null));
		}

		public void CallStatic(string methodName, params object[] args)
		{
			javaClass.GetMethod(methodName).Invoke(null, args);
		}
	}
}
