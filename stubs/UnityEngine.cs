// Stand-in for the Unity engine, written from the game scripts' calls: objects, components, messages,
// scenes, time, input and PlayerPrefs, with only the members that the scripts, the player and the tests use.
// There is no renderer, physics or sound: the host (player/) delivers taps, keys and collisions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side: the loaded scene's objects, the scene list in build order, and the frame loop.</summary>
	public static class Engine
	{
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static int loads;
		public static bool quit;
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static double time;
		internal static int pending = -1;

		internal class Invoke
		{
			public MonoBehaviour behaviour;
			public string method;
			public double next;
			public float rate;
		}

		public static void Reset()
		{
			objects.Clear();
			scenes.Clear();
			invokes.Clear();
			doomed.Clear();
			pending = -1;
			loads = 0;
			time = 0;
			quit = false;
			Application.loadedLevel = -1;
			Time.timeScale = 1;
			Input.pressed = Input.down = KeyCode.None;
			PlayerPrefs.values = null;
			Advertisements.Advertisement.ready = false;
		}

		/// <summary>One frame: Awake and Start for scripts not yet started, Update, due invokes, then destroys and a pending load.</summary>
		public static void Frame()
		{
			Input.down = Input.pressed;
			Input.pressed = KeyCode.None;
			time += Time.deltaTime;
			// Awake runs in the first frame after an object is made, and only if the object is on
			// then, unlike Unity, which runs Awake when an active object is created or its scene
			// loads.
			foreach (MonoBehaviour b in Live())
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.enabled && Alive(b)) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in Live())
				if (b.started && b.enabled && Alive(b)) Send(b, "Update");
			foreach (Invoke i in invokes.ToList())
				if (i.next <= time + 1e-4 && Alive(i.behaviour)) { i.next += i.rate; Send(i.behaviour, i.method); }
			foreach (GameObject g in doomed) Remove(g);
			doomed.Clear();
			Input.down = KeyCode.None;
			if (pending >= 0) Load(pending);
		}

		static void Load(int index)
		{
			objects.Clear();
			invokes.Clear();
			pending = -1;
			Application.loadedLevel = index;
			loads++;
			scenes[index].build();
		}

		/// <summary>Sends a message to every script on the object, as the engine does for collisions.</summary>
		public static void Message(GameObject target, string method, object arg)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, method, arg);
		}

		static void Send(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static bool Alive(MonoBehaviour b) => b.gameObject.activeInHierarchy && objects.Contains(b.gameObject);

		static void Remove(GameObject g)
		{
			g.transform.parent = null;
			objects.Remove(g);
			for (int i = g.transform.childCount - 1; i >= 0; i--) Remove(g.transform.GetChild(i).gameObject);
		}
	}

	public class Object
	{
		public static Object FindObjectOfType(Type type) =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// Accepts only a GameObject, which goes at the frame's end. A component passed here fails
		/// the cast, unlike Unity, which destroys just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string value) => tag == value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invoke { behaviour = this, method = methodName, next = Engine.time + time, rate = repeatRate });

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 angles;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>Kept within 0 to 360 degrees, so four quarter turns come back to 0.</summary>
		public Vector3 eulerAngles
		{
			get => angles;
			set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}

		static float Wrap(float a) => ((a % 360) + 360) % 360;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName => loadedLevel < 0 ? "" : Engine.scenes[loadedLevel].name;

		/// <summary>Loads at the end of the current frame.</summary>
		public static void LoadLevel(int index) => Engine.pending = index;

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.name == name);
			if (index < 0) Debug.LogError("Scene '" + name + "' is not registered");
			else LoadLevel(index);
		}

		/// <summary>
		/// Only prints the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		/// <summary>
		/// Prints Quit and sets the flag that the player's loop checks, where Unity closes the
		/// application.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Fixed at 0.02 s per frame times the scale, where Unity measures the real time between
		/// frames.
		/// </summary>
		public static float deltaTime => Engine.step * timeScale;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode pressed, down;

		/// <summary>The host presses a key; GetKeyDown sees it in the next frame.</summary>
		public static void Press(KeyCode key) => pressed = key;
		public static bool GetKeyDown(KeyCode key) => down == key;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	/// <summary>Kept in a plain file, one "key = value" a line, with strings in quotes; path is the host's choice.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		internal static SortedDictionary<string, object> values;

		static SortedDictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new SortedDictionary<string, object>(StringComparer.Ordinal);
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int at = line.IndexOf(" = ");
							string value = line.Substring(at + 3);
							values[line.Substring(0, at)] = value.StartsWith("\"") ? value.Substring(1, value.Length - 2) : int.Parse(value);
						}
				}
				return values;
			}
		}

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static IEnumerable<string> Lines() => Values.Select(p => p.Key + " = " + (p.Value is string s ? "\"" + s + "\"" : p.Value));

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Rewrites the whole file on every set, where Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			File.WriteAllLines(path, Lines());
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Empty body: no sound plays, unlike Unity.
		/// </summary>
		public void Play() { }
	}

	public class Collider : Component { }

	public class Collision { }
}
