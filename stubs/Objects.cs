// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): the members the game's scripts call, nothing rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }
		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && Dead(this);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Keeps the object's root, and so all under it, through level loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Unity keeps only root objects and components on them, warning and keeping nothing
			// for a child; this stub marks the child's root instead, so the whole hierarchy
			// survives loads.
			if (go) go.transform.root.gameObject.kept = true;
		}

		public static Object FindObjectOfType(Type type) =>
			Host.components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed && c.gameObject.activeInHierarchy);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next Host.Frame here, whereas Unity calls it inside AddComponent
			// when the object is active.
			var c = new T { owner = this };
			components.Add(c);
			Host.components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		/// <summary>
		/// Inactive descendants are included here; Unity's overload without includeInactive skips
		/// them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
		public Component[] GetComponentsInChildren(Type type) => Tree().SelectMany(g => g.components.Where(type.IsInstanceOfType)).ToArray();

		/// <summary>This object first, then its descendants depth first.</summary>
		IEnumerable<GameObject> Tree() =>
			new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

		/// <summary>
		/// Matches the whole name only; Unity also takes a path such as a/b and searches down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) =>
			Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();

		public void SendMessage(string methodName) => Host.Send(this, methodName, false, null);
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, true, value);
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public bool CompareTag(string t) => owner.tag == t;
		public T GetComponent<T>() => owner.GetComponent<T>();
		public Rigidbody rigidbody => owner.rigidbody;
		public AudioSource audio => owner.audio;
		public Animation animation => owner.animation;
		public Collider collider => owner.collider;
		public void SendMessage(string methodName) => owner.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine at once up to its first yield; the frames run the rest.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			c.Step();
			if (!c.done) Host.coroutines.Add(c);
			return c;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal double resumeAt;
		internal int resumeFrame;

		/// <summary>null resumes next frame; WaitForSeconds once that much scaled time has passed.</summary>
		internal void Step()
		{
			done = !routine.MoveNext();
			// A yielded Coroutine or IEnumerator resumes the next frame as null does, whereas
			// Unity waits for it to finish.
			if (routine.Current is WaitForSeconds w) resumeAt = Host.clock + w.seconds;
			else resumeFrame = Host.frame + 1;
		}

		internal bool Due => Host.frame >= resumeFrame && Host.clock >= resumeAt - 1e-4;
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get => parentTransform;
			// World position and rotation are kept, but localScale is left as is, so world scale
			// changes under a scaled parent; Unity also adjusts localScale to keep it.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) => LookAt(target.position);

		/// <summary>Turns forward toward the point, keeping world up (no roll).</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0) return;
			rotation = Quaternion.Euler(-(float)Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg,
				(float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}
}
