// Stand-in for Unity, the host engine (UnityEngine.dll), which doesn't run here. A plain engine with
// only the members the game's scripts and the example's host part call: it keeps a scene of game
// objects and runs their scripts' messages frame by frame as Unity does (Awake, Start, Update,
// coroutines, LateUpdate, OnGUI), feeds the input the host queues, records what the GUI draws and
// what happens (sounds, URLs, scene loads, log lines, quit), and loads scenes through the host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>One control drawn in the last frame, with its rect on the screen.</summary>
	public class Control
	{
		public string Kind, Text, Image;
		public Rect Rect;
		public override string ToString() { return Kind + " \"" + Text + "\"" + (Image != null ? " [" + Image + "]" : "") + " " + Rect; }
	}

	/// <summary>The engine's running part: the scene, the frame loop, input and what happened.</summary>
	public static class Host
	{
		/// <summary>Seconds one frame lasts before Time.timeScale.</summary>
		public static float Step = 1f / 30f;
		/// <summary>Scene names in build order; the builder makes scene i's objects.</summary>
		public static string[] SceneNames = new string[0];
		public static System.Action<int> BuildScene;
		public static readonly List<Control> Drawn = new List<Control>();
		public static readonly List<string> Events = new List<string>();
		public static bool QuitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static readonly List<KeyCode> keys = new List<KeyCode>();
		internal static readonly List<string> buttons = new List<string>();
		static Vector2? click;
		static int pendingLevel = -1;
		static AsyncOperation pendingOperation;

		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void KeyUp(KeyCode key) { keys.Add(key); }
		public static void ButtonDown(string name) { buttons.Add(name); }

		/// <summary>Drops the scene and the frame's state, as a fresh start of the player would.</summary>
		public static void Reset()
		{
			objects.Clear(); routines.Clear(); started.Clear(); Events.Clear(); Drawn.Clear();
			keys.Clear(); buttons.Clear(); click = null; pendingLevel = -1; QuitRequested = false;
			Time.time = 0; Time.timeScale = 1; AudioListener.pause = false; AudioListener.volume = 1;
		}

		/// <summary>Loads scene index now: the old scene's objects go, statics stay.</summary>
		public static void Load(int index)
		{
			objects.Clear(); routines.Clear(); started.Clear();
			Application.loadedLevel = index;
			Events.Add("scene loaded: " + index + " " + (index >= 0 && index < SceneNames.Length ? SceneNames[index] : "?"));
			BuildScene(index);
			if (pendingOperation != null) { pendingOperation.isDone = true; pendingOperation = null; }
		}

		internal static void RequestLoad(int index, AsyncOperation operation)
		{
			pendingLevel = index;
			pendingOperation = operation;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !QuitRequested; i++) Frame();
		}

		/// <summary>Runs one frame: physics, Start, Update, coroutines, LateUpdate, OnGUI, then a pending scene load.</summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			// Physics: each rigidbody moves at its velocity.
			foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToArray())
				body.transform.position += body.velocity * Time.deltaTime;
			foreach (MonoBehaviour b in Live())
				if (started.Add(b)) Send(b, "Start");
			foreach (MonoBehaviour b in Live()) Send(b, "Update");
			foreach (var r in routines.ToArray())
				if (!objects.Contains(r.Key.gameObject) || !Run(r.Key, r.Value)) routines.Remove(r);
			foreach (MonoBehaviour b in Live()) Send(b, "LateUpdate");
			Drawn.Clear();
			foreach (MonoBehaviour b in Live())
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.skin = null;
				Send(b, "OnGUI");
			}
			keys.Clear(); buttons.Clear(); click = null;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static List<MonoBehaviour> Live()
		{
			return objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled).ToList();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (Run(owner, routine)) routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
		}

		static bool Run(MonoBehaviour owner, IEnumerator routine)
		{
			try { return routine.MoveNext(); }
			catch (System.Exception e) { Events.Add("exception: " + e.GetType().Name + ": " + e.Message + " in " + owner.GetType().Name); return false; }
		}

		/// <summary>Calls the message on the behaviour, looked up from the most derived type down, private ones too.</summary>
		public static object Send(MonoBehaviour b, string name, params object[] args)
		{
			string key = b.GetType().FullName + "." + name + "/" + args.Length;
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (System.Type t = b.GetType(); t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				messages[key] = method;
			}
			if (method == null) return null;
			try { return method.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				Events.Add("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + name);
				return null;
			}
		}

		/// <summary>Records a control drawn at a rect in GUI space and returns it on the screen.</summary>
		internal static Control Draw(string kind, Rect rect, string text, Texture image)
		{
			Vector3 a = GUI.matrix.MultiplyPoint(new Vector3(rect.x + GUI.groupX, rect.y + GUI.groupY, 0));
			Vector3 b = GUI.matrix.MultiplyPoint(new Vector3(rect.x + GUI.groupX + rect.width, rect.y + GUI.groupY + rect.height, 0));
			var control = new Control { Kind = kind, Text = text, Image = image != null ? image.name : null, Rect = new Rect(a.x, a.y, b.x - a.x, b.y - a.y) };
			Drawn.Add(control);
			return control;
		}

		/// <summary>True when this frame's click falls in the control; the first such control takes it.</summary>
		internal static bool Press(Control control)
		{
			if (click == null || !control.Rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static int targetFrameRate;

		public static void LoadLevel(int index) { Host.RequestLoad(index, null); }

		public static void LoadLevel(string name)
		{
			int index = System.Array.IndexOf(Host.SceneNames, name);
			if (index < 0) Host.Events.Add("error: scene '" + name + "' couldn't be loaded");
			else LoadLevel(index);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			var operation = new AsyncOperation();
			Host.RequestLoad(index, operation);
			return operation;
		}

		public static void OpenURL(string url) { Host.Events.Add("url opened: " + url); }

		public static void Quit()
		{
			Host.Events.Add("quit");
			Host.QuitRequested = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time;
		public static float deltaTime { get { return Host.Step * timeScale; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetButtonDown(string name) { return Host.buttons.Contains(name); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 760;
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Events.Add("log: " + message); }
		public static void Log(object message, Object context) { Host.Events.Add("log: " + message + " (" + context.name + ")"); }
	}
}
