// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement and UnityEngine.UI).
// Unity can't run here: this plain stand-in holds only the members that the game's scripts call,
// and Host, through which a program or a test plays the engine's part: it registers the scenes and
// prefabs, opens scenes, runs frames, presses keys and starts clean.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public struct Vector3
	{
		public float x, y, z;
	}

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Copies a GameObject with its children and their components into the open scene.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)(original as GameObject).Copy(null);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Host.kept.Add((GameObject)target);
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Host.Live().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>Outside a scene load the new component's Awake runs at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (!Host.loading)
			{
				Host.Call(component, "Awake");
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return Host.Live().FirstOrDefault(o => o.name == name);
		}

		/// <summary>Calls the method of that name, of any access, on each of the object's behaviours.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				Host.Call(behaviour, methodName, value);
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				copy.components.Add(component.CopyTo(copy));
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>Runs the method once the delay has passed in scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		/// <summary>True only in the frame in which the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key);
		}
	}

	/// <summary>Keeps the ints in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void Save()
		{
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Host.scene; } }

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Host.quit = true;
		}

		public static void LoadLevel(int index)
		{
			Host.pending = index;
		}
	}

	/// <summary>Writes to standard error, which stands for Unity's player log.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Host.resources.TryGetValue(path, out GameObject prefab) ? prefab : null;
		}
	}

	/// <summary>
	/// Stands in for the Android device: records the calls made on each Java object; starting an
	/// activity prints the intent's calls (its action, type and extras). A static field reads as
	/// its class name and field name.
	/// </summary>
	public class AndroidJavaObject
	{
		public readonly string className;
		public readonly List<string> calls = new List<string>();

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		/// <summary>Builder methods return the object itself.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return this is T self ? self : default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName + " " + string.Join(" ", args));
			if (methodName == "startActivity")
			{
				Console.WriteLine("startActivity: " + string.Join("; ", ((AndroidJavaObject)args[0]).calls));
			}
		}

		public T GetStatic<T>(string fieldName)
		{
			string field = className + "." + fieldName;
			return typeof(T) == typeof(string) ? (T)(object)field : (T)(object)new AndroidJavaObject(field);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	/// <summary>
	/// The engine's part, for the program that starts the game and for tests. Scenes are registered
	/// in build order, each with the builder that creates its objects and sets their fields, as a
	/// scene file would.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		static readonly List<Action> nextFrame = new List<Action>();
		internal static bool loading;
		internal static int scene = -1;
		internal static int? pending;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit { get; internal set; }

		public static string sceneName { get { return scene < 0 ? null : sceneNames[scene]; } }

		/// <summary>The objects of the open scene that are active in the hierarchy.</summary>
		public static List<GameObject> Live()
		{
			return objects.Where(o => o.activeInHierarchy).ToList();
		}

		public static void AddScene(string name, Action builder)
		{
			sceneNames.Add(name);
			builders.Add(builder);
		}

		/// <summary>Makes the object a prefab, out of any scene, that Resources.Load returns under that path.</summary>
		public static void AddResource(string path, GameObject prefab)
		{
			objects.RemoveAll(o => Within(o, prefab));
			resources[path] = prefab;
		}

		/// <summary>Opens the scene at once, as the editor does when play starts from it; false when no scene has that name.</summary>
		public static bool Open(string name)
		{
			return Load(SceneIndex(name));
		}

		internal static int SceneIndex(string name)
		{
			return sceneNames.IndexOf(name);
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		/// <summary>Runs the action at the start of the next frame.</summary>
		public static void NextFrame(Action action)
		{
			nextFrame.Add(action);
		}

		/// <summary>Runs frames of 1/60 s for that many seconds.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++)
			{
				Frame(1f / 60);
			}
		}

		/// <summary>
		/// One frame: the queued actions, Start on behaviours that have not started, Update on each
		/// enabled behaviour of each active object, the Invokes that are due, then the scene load
		/// asked for during the frame.
		/// </summary>
		public static void Frame(float step)
		{
			List<Action> queued = nextFrame.ToList();
			nextFrame.Clear();
			queued.ForEach(action => action());
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> running = Start();
			foreach (MonoBehaviour behaviour in running)
			{
				Call(behaviour, "Update");
			}
			foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				if (objects.Contains(invoke.target.gameObject))
				{
					Call(invoke.target, invoke.method);
				}
			}
			keys.Clear();
			if (pending != null)
			{
				Load(pending.Value);
			}
		}

		/// <summary>
		/// Destroys the open scene's objects but those kept, builds the scene, then runs Awake on its
		/// behaviours and Start before their first Update, so that the scene is never seen unstarted.
		/// </summary>
		static bool Load(int index)
		{
			pending = null;
			if (index < 0 || index >= builders.Count)
			{
				Debug.LogError("Scene " + index + " is not in the build");
				return false;
			}
			objects.RemoveAll(o => !kept.Any(k => Within(o, k)));
			scene = index;
			int first = objects.Count;
			loading = true;
			builders[index]();
			loading = false;
			foreach (Component component in objects.Skip(first).SelectMany(o => o.components).ToList())
			{
				Call(component, "Awake");
			}
			Start();
			return true;
		}

		/// <summary>Runs Start on the enabled behaviours of active objects that have not started; returns those behaviours.</summary>
		static List<MonoBehaviour> Start()
		{
			List<MonoBehaviour> running = Live().SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			return running;
		}

		static bool Within(GameObject o, GameObject root)
		{
			return o == root || (o.transform.parent != null && Within(o.transform.parent.gameObject, root));
		}

		/// <summary>Calls a script's method by name, as the engine does; an exception is logged, as Unity logs it.</summary>
		public static void Call(object target, string method, params object[] args)
		{
			MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				found?.Invoke(target, found.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		/// <summary>Starts clean: no scenes, objects, prefabs, pending calls, keys or prefs; time at 0 and scale 1.</summary>
		public static void Reset()
		{
			objects.Clear();
			kept.Clear();
			invokes.Clear();
			keys.Clear();
			resources.Clear();
			sceneNames.Clear();
			builders.Clear();
			nextFrame.Clear();
			PlayerPrefs.ints.Clear();
			scene = -1;
			pending = null;
			quit = false;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			Host.pending = Host.SceneIndex(sceneName);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
