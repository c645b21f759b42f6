// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Matrix4x4, Rect, Mathf, Random),
// with Unity's conventions: left-handed axes, Euler angles applied z, x, then y, degrees throughout.
using System;
using SN = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 back => new Vector3(0, 0, -1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public static float Angle(Vector3 a, Vector3 b)
		{
			float d = a.magnitude * b.magnitude;
			if (d == 0) return 0;
			float c = Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / d, -1f, 1f);
			return (float)(Math.Acos(c) * Mathf.Rad2Deg);
		}
		internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		internal SN.Vector3 Num => new SN.Vector3(x, y, z);
		internal static Vector3 From(SN.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		Quaternion(SN.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		SN.Quaternion Num => new SN.Quaternion(x, y, z, w);
		public static Quaternion identity => new Quaternion(SN.Quaternion.Identity);
		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(SN.Quaternion.CreateFromYawPitchRoll(y / Mathf.Rad2Deg, x / Mathf.Rad2Deg, z / Mathf.Rad2Deg));
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion AngleAxis(float angle, Vector3 axis) =>
			new Quaternion(SN.Quaternion.CreateFromAxisAngle(SN.Vector3.Normalize(axis.Num), angle / Mathf.Rad2Deg));
		public static Quaternion Inverse(Quaternion q) => new Quaternion(SN.Quaternion.Inverse(q.Num));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(SN.Quaternion.Concatenate(b.Num, a.Num));
		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(SN.Vector3.Transform(v.Num, q.Num));
		/// <summary>Angles in 0..360, taken back in Unity's order (z, then x, then y).</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
				double ex = Math.Asin(Math.Clamp(-f.y, -1f, 1f)), ey = Math.Atan2(f.x, f.z), ez = Math.Atan2(r.y, u.y);
				return new Vector3(Deg(ex), Deg(ey), Deg(ez));
			}
		}
		static float Deg(double rad) => Mathf.Repeat((float)Math.Round(rad * Mathf.Rad2Deg, 4), 360);
	}

	/// <summary>
	/// Holds only a translation, rotation and scale and maps points through them, unlike Unity's
	/// Matrix4x4, which keeps sixteen elements and can hold any matrix.
	/// </summary>
	public struct Matrix4x4
	{
		Vector3 t, s;
		Quaternion r;
		public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, Vector3.one);
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { t = pos, r = q, s = s };
		public Vector3 MultiplyPoint(Vector3 p) => t + r * Vector3.Scale(s, p);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		public static bool operator !=(Rect a, Rect b) => !(a == b);
		public override bool Equals(object o) => o is Rect r && r == this;
		public override int GetHashCode() => HashCode.Combine(x, y, width, height);
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Abs(float f) => Math.Abs(f);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Round(float f) => (float)Math.Round(f);
		public static float Clamp01(float t) => Math.Clamp(t, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Repeat(float t, float len) => t - (float)Math.Floor(t / len) * len;
		public static float LerpAngle(float a, float b, float t)
		{
			float d = Repeat(b - a, 360);
			return a + (d > 180 ? d - 360 : d) * Clamp01(t);
		}
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		/// <summary>
		/// The maximum is never returned here, since NextDouble stays below 1, whereas Unity's
		/// float Range can return both ends.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		/// <summary>The maximum is excluded; Range(0, 1) is always 0.</summary>
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}
}
