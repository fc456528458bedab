// Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts
// and its start call, doing their work in plain C#. Application.Frame is the engine's frame loop,
// for the start to drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector2 (float x, float y);

	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
	}

	public record struct Rect (float x, float y, float width, float height);

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public override string ToString () => name;

		// As in the engine, a destroyed object compares equal to null.
		static Object Live (Object o) => o is null || o.destroyed ? null : o;
		public static bool operator == (Object a, Object b) => ReferenceEquals(Live(a), Live(b));
		public static bool operator != (Object a, Object b) => !(a == b);

		public static void Destroy (Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				GameObject.all.Remove(g);
				g.parts.ForEach(p => p.destroyed = true);
			}
		}

		public static void DontDestroyOnLoad (Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> parts = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public string tag;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find (string name) => all.Find(g => g.activeSelf && g.name == name);
		public void SetActive (bool value) => activeSelf = value;
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T> () => parts.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T> () => parts.OfType<T>().ToArray();
		public T AddComponent<T> () where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!parts.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			parts.Add(c);
			if (activeSelf) (c as MonoBehaviour)?.Call("Awake");
			return c;
		}

		public void SendMessage (string message, object value = null)
		{
			if (activeSelf) foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) b.Call(message, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public T GetComponent<T> () => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<IEnumerator> routines = new List<IEnumerator>();

		public void StartCoroutine (IEnumerator routine)
		{
			IEnumerator running = Run(routine);
			if (running.MoveNext()) routines.Add(running);
		}

		// A WaitForSeconds holds the routine for that many seconds of frames, anything else for one frame.
		static IEnumerator Run (IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				float wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
				do yield return null; while ((wait -= Time.deltaTime) > 0.0001f);
			}
		}

		// Messages reach private methods too; an error in a script is logged and the game goes on.
		internal void Call (string message, object value = null)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localPosition { get => position; set => position = value; }
		public void Translate (Vector3 by) => position += by;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main => GameObject.all.Find(g => g.activeSelf && g.tag == "MainCamera")?.GetComponent<Camera>();

		// Orthographic, looking along +z: orthographicSize is half the height of the camera's part of the screen.
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			float scale = rect.height * Screen.height / (2 * orthographicSize);
			return new Vector3((rect.x + rect.width / 2) * Screen.width + (p.x - c.x) * scale, (rect.y + rect.height / 2) * Screen.height + (p.y - c.y) * scale, p.z - c.z);
		}
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}

	public class AudioClip : Object {}

	public class Texture2D : Object {}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
			if (isPlaying) Debug.Log(clip + " plays on " + name);
		}

		public void Stop ()
		{
			if (isPlaying) Debug.Log(clip + " stops on " + name);
			isPlaying = false;
		}
	}

	public class Material
	{
		public Texture2D mainTexture;
		public override string ToString () => "mainTexture " + mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Collider : Component {}

	public static class Time
	{
		public static float deltaTime => 0.02f;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine(message);
	}

	public static class Resources
	{
		// The Resources folder beside the program; a path is matched without its extension, whatever its case.
		public static Object Load (string path, Type type)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
				.FirstOrDefault(f => string.Equals(Path.ChangeExtension(Path.GetRelativePath(folder, f), null), path, StringComparison.OrdinalIgnoreCase));
			if (file == null) return null;
			Object found = (Object)Activator.CreateInstance(type);
			found.name = Path.GetFileNameWithoutExtension(file);
			return found;
		}

		public static T Load<T> (string path) where T : Object => (T)Load(path, typeof(T));

		public static Object[] FindObjectsOfTypeAll (Type type) => GameObject.all.Where(type.IsInstanceOfType).ToArray();
	}

	// Kept in a small file beside the program, so that a later start of the program sees them.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read () => File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt (string key) => Read().GetValueOrDefault(key);

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll () => File.Delete(file);
	}

	public static class Application
	{
		// Not the engine's own: the start builds each level here, since the scenes are not files,
		// and learns here that the game quits.
		public static Action<string> levelBuilder;
		public static bool quit;
		static string level;

		public static void LoadLevel (string name) => level = name;
		public static void Quit () => quit = true;

		// One frame of 0.02 s: Start before a script's first Update, then Update, the coroutines and
		// LateUpdate; a level asked for loads at the end of it, and its first frame runs at once.
		public static void Frame ()
		{
			List<MonoBehaviour> live = GameObject.all.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			bool Runs (MonoBehaviour b) => b != null && b.gameObject.activeSelf && b.enabled;
			foreach (MonoBehaviour b in live) if (Runs(b) && !b.started) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in live) if (Runs(b)) b.Call("Update");
			foreach (MonoBehaviour b in live) if (Runs(b)) foreach (IEnumerator r in b.routines.ToList()) if (!r.MoveNext()) b.routines.Remove(r);
			foreach (MonoBehaviour b in live) if (Runs(b)) b.Call("LateUpdate");
			if (level == null) return;
			string loading = level;
			level = null;
			foreach (GameObject g in GameObject.all.Where(g => !g.kept).ToList()) Object.Destroy(g);
			Debug.Log("level " + loading + " loaded");
			levelBuilder(loading);
			Frame();
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public class ExecuteInEditMode : Attribute {}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menu) {}
	}
}
