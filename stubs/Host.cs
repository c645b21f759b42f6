// Stand-in for the Unity player loop: the host-side members that Unity itself does not have.
// A host (the example, a test) registers level builders, loads a level, queues input, runs frames
// and reads what the GUI drew. The engine's state is static, as Unity's is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, int> levelIndex = new Dictionary<string, int>();
		internal static string pendingLevel;
		internal static int frame;
		internal static double clock;

		internal static Vector2? nextClick, click;
		internal static bool clickUsed;
		static HashSet<KeyCode> nextPressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		/// <summary>Keys held down, touches and acceleration, as the host sets them.</summary>
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
		public static readonly List<Touch> Touches = new List<Touch>();
		public static Vector3 Acceleration;

		/// <summary>What the GUI drew in the last frame, in GUI units.</summary>
		public static readonly List<(Rect rect, string text)> Labels = new List<(Rect, string)>();
		public static readonly List<(Rect rect, Texture texture)> Textures = new List<(Rect, Texture)>();
		public static readonly List<(Vector3 center, float radius)> Spheres = new List<(Vector3, float)>();
		public static readonly List<string> Log = new List<string>();
		public static bool QuitCalled;

		/// <summary>A clean world: no objects, no level, time and input at rest, no PlayerPrefs.</summary>
		public static void Reset()
		{
			foreach (var c in components) c.destroyed = true;
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); components.Clear(); coroutines.Clear(); builders.Clear(); levelIndex.Clear();
			pendingLevel = null; frame = 0; clock = 0;
			Time.timeScale = 1; Time.deltaTime = 0;
			nextClick = click = null; nextPressed.Clear(); pressed.Clear(); Held.Clear(); Touches.Clear();
			Acceleration = Vector3.zero;
			Labels.Clear(); Textures.Clear(); Spheres.Clear(); Log.Clear(); QuitCalled = false;
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Screen.width = 1280; Screen.height = 800; Screen.sleepTimeout = 0;
			AudioListener.pause = false;
			PlayerPrefs.prefs.Clear();
			GUI.matrix = Matrix4x4.identity;
			com.example.googleplayplugin.playads.Reset();
			StartApp.StartAppWrapper.Reset();
		}

		public static void RegisterLevel(string name, Action builder) => builders[name] = builder;

		/// <summary>Loads a level now, as a level load at the end of a frame does.</summary>
		public static void LoadLevel(string name)
		{
			foreach (var g in objects.Where(g => !g.transform.root.gameObject.kept).ToList())
			{
				g.destroyed = true;
				objects.Remove(g);
				foreach (var c in g.components) { c.destroyed = true; components.Remove(c); }
			}
			if (!levelIndex.TryGetValue(name, out int index)) levelIndex[name] = index = levelIndex.Count;
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			if (builders.TryGetValue(name, out Action build)) build();
		}

		internal static string LevelName(int index) => levelIndex.FirstOrDefault(p => p.Value == index).Key;

		/// <summary>A click or tap at a point in screen pixels (top left 0, 0) for the next frame.</summary>
		public static void Click(float x, float y) => nextClick = new Vector2(x, y);

		/// <summary>A key that goes down in the next frame (GetKeyDown true in that frame only).</summary>
		public static void Press(KeyCode key) => nextPressed.Add(key);

		/// <summary>Calls OnDrawGizmos on the behaviours of active objects, as the editor does.</summary>
		public static void DrawGizmos()
		{
			Spheres.Clear();
			Each(b => true, "OnDrawGizmos");
		}

		public static void Frames(int count, float dt = 0.02f)
		{
			for (int i = 0; i < count; i++) Frame(dt);
		}

		/// <summary>One frame of dt seconds, in Unity's order.</summary>
		public static void Frame(float dt = 0.02f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			clock += Time.deltaTime;
			click = nextClick; nextClick = null; clickUsed = false;
			pressed = nextPressed; nextPressed = new HashSet<KeyCode>();

			foreach (var b in Live().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Invoke(b, "Awake");
			}
			foreach (var b in Live().Where(b => b.awoken && !b.started).ToList())
			{
				if (!b.enabled) continue;
				b.started = true;
				Invoke(b, "Start");
			}
			Each(Running, "FixedUpdate");
			Each(Running, "Update");
			foreach (var c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.Due) Guard(c.Step);
			}
			coroutines.RemoveAll(c => c.done);
			Each(Running, "LateUpdate");
			Labels.Clear(); Textures.Clear();
			foreach (var b in Live().Where(Running).ToList())
			{
				GUI.matrix = Matrix4x4.identity;
				if (Running(b)) Invoke(b, "OnGUI");
			}
			click = null;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		static IEnumerable<MonoBehaviour> Live() =>
			components.OfType<MonoBehaviour>().Where(b => !b.destroyed && b.gameObject.activeInHierarchy);

		static bool Running(MonoBehaviour b) => b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

		static void Each(Func<MonoBehaviour, bool> which, string message)
		{
			foreach (var b in Live().Where(which).ToList())
				if (which(b)) Invoke(b, message);
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>A method of that name and parameter count, public or not, in the class or a base.</summary>
		static MethodInfo Method(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = found;
		}

		static bool Invoke(MonoBehaviour b, string name, bool withValue = false, object value = null)
		{
			MethodInfo m = (withValue ? Method(b.GetType(), name, 1) : null) ?? Method(b.GetType(), name, 0);
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				args = new[] { value == null || p.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p) };
			}
			Guard(() =>
			{
				if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
			});
			return true;
		}

		/// <summary>An exception in a script is logged and the frame goes on, as in Unity.</summary>
		static void Guard(Action a)
		{
			try { a(); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			catch (Exception e) { Debug.LogError(e); }
		}

		internal static void Send(GameObject target, string name, bool withValue, object value)
		{
			bool received = false;
			foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
				received |= Invoke(b, name, withValue, value);
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
