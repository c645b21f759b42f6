// Stand-in for Unity's runtime services and built-in components: Time, Application, Screen, Input,
// PlayerPrefs, Debug, GUI, audio, animation, camera, gizmos and physics. Nothing is rendered, played
// or simulated: each keeps what it was told, and the host sets what physics or a player would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time => (float)Host.clock;
	}

	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) => Host.pendingLevel = name;

		public static void LoadLevel(int index)
		{
			// Indexes follow the order in which names were first loaded through Host.LoadLevel,
			// from 0, not the build settings order Unity uses; an index no name has had yet logs
			// the error.
			string name = Host.LevelName(index);
			if (name == null) Debug.LogError("Level " + index + " couldn't be loaded");
			else LoadLevel(name);
		}

		public static void Quit() => Host.QuitCalled = true;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800, sleepTimeout;
	}

	public enum KeyCode { A, D, S, W, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Touch(TouchPhase phase, Vector2 position) { this.phase = phase; this.position = position; }
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Host.Held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Host.pressed.Contains(key);
		/// <summary>
		/// An unknown name gives false here, where Unity throws an ArgumentException; names match
		/// KeyCode member names with case ignored, so "escape" works.
		/// </summary>
		public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
		/// <summary>
		/// Only button 0 ever reports a click; buttons 1 and 2 are always false, unlike in Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.click != null;
		public static Touch[] touches => Host.Touches.ToArray();
		public static int touchCount => Host.Touches.Count;
		public static Touch GetTouch(int index) => Host.Touches[index];
		public static Vector3 acceleration => Host.Acceleration;
	}

	/// <summary>Kept in memory for the process; Unity keeps them on disk.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Log.Add(message?.ToString());
			Console.WriteLine(message);
		}

		/// <summary>
		/// Errors go to Host.Log and the console exactly as plain messages, with nothing to tell
		/// them apart.
		/// </summary>
		public static void LogError(object message) => Log(message);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Texture : Object { }

	/// <summary>A named blank placeholder.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public enum ScaleMode { ScaleToFit }

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (style != null) Host.Labels.Add((position, text));
		}

		public static bool Button(Rect position, string text) => Button(position, text, null);

		/// <summary>True for the first button whose rect, mapped through matrix, holds the queued click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (Host.click is not Vector2 p || Host.clickUsed) return false;
			Vector3 a = matrix.MultiplyPoint(new Vector3(position.x, position.y));
			Vector3 b = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height));
			if (p.x < a.x || p.x >= b.x || p.y < a.y || p.y >= b.y) return false;
			return Host.clickUsed = true;
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
			DrawTexture(position, image, scaleMode, alphaBlend);

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			if (image) Host.Textures.Add((position, image));
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera on the first active object tagged "MainCamera".</summary>
		public static Camera main =>
			Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
	}

	/// <summary>A named blank placeholder.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1, volume = 1;
		public bool mute;
		/// <summary>Each clip played, with its volume scale.</summary>
		public readonly List<(AudioClip clip, float scale)> played = new List<(AudioClip, float)>();
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add((clip, volumeScale));
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animation : Behaviour
	{
		public string playing;
		public readonly List<string> queued = new List<string>();
		/// <summary>
		/// Always returns true, even for a name no clip has; Unity returns false when the animation
		/// cannot be played.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFadeQueued(string animation) => queued.Add(animation);
	}

	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius) => Host.Spheres.Add((center, radius));
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public RigidbodyInterpolation interpolation;
		public float angularDrag = 0.05f;
		/// <summary>The sum of the torques added (host side).</summary>
		public Vector3 torque;
		bool sleeping;
		public void AddRelativeTorque(Vector3 t) => torque += t;
		public void Sleep() => sleeping = true;
		public void WakeUp() => sleeping = false;
		public bool IsSleeping() => sleeping;
	}

	public class Collider : Component { }

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.1f, rpm, steerAngle, motorTorque, brakeTorque;
		/// <summary>The collider the host places under the wheel; none means the wheel is in the air.</summary>
		public Collider ground;
		public bool isGrounded => ground;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { collider = ground };
			return isGrounded;
		}
	}

	public static class Physics
	{
		/// <summary>There is no geometry: nothing is hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			return false;
		}
	}
}
