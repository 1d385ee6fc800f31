// Stand-in for Unity's engine (UnityEngine): the math value types Vector2, Vector3, Quaternion, Color, Mathf.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public float sqrMagnitude { get { return x * x + y * y; } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override bool Equals(object o) { return o is Vector2 && this == (Vector2)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	[Serializable]
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { return Normalize(this); } }
		public static Vector3 Normalize(Vector3 v) { float m = v.magnitude; return m > 1e-5f ? v / m : zero; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Angle(Vector3 a, Vector3 b)
		{
			float d = a.magnitude * b.magnitude;
			return d < 1e-10f ? 0 : (float)Math.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * Mathf.Rad2Deg;
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 ClampMagnitude(Vector3 v, float max) { return v.sqrMagnitude > max * max ? v.normalized * max : v; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>
	/// Has no ToString override in this stub, so printing a rotation gives the type name, unlike
	/// Unity, which prints its four components.
	/// </summary>
	[Serializable]
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			axis = axis.normalized; float h = angle * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}
		// Unity's order: z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3(Wrap((float)Math.Asin(Mathf.Clamp(-m12, -1, 1))), Wrap((float)Math.Atan2(m02, m22)), Wrap((float)Math.Atan2(m10, m11)));
			}
			set { this = Euler(value); }
		}
		static float Wrap(float rad) { float d = rad * Mathf.Rad2Deg % 360; return d < 0 ? d + 360 : d + 0f; }

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r == Vector3.zero) r = Vector3.Cross(Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float t = r.x + u.y + f.z;
			if (t > 0) { float s = (float)Math.Sqrt(t + 1) * 2; return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
			if (r.x > u.y && r.x > f.z) { float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2; return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
			if (u.y > f.z) { float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2; return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
			{ float s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2; return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s); }
		}
		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t); float s = Dot(a, b) < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float m = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t); float d = Dot(a, b);
			if (d < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); d = -d; }
			if (d > 0.9995f) return Lerp(a, b, t);
			double th = Math.Acos(d), sa = Math.Sin((1 - t) * th) / Math.Sin(th), sb = Math.Sin(t * th) / Math.Sin(th);
			return new Quaternion((float)(a.x * sa + b.x * sb), (float)(a.y * sa + b.y * sb), (float)(a.z * sa + b.z * sb), (float)(a.w * sa + b.w * sb));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
		public override bool Equals(object o) { return o is Quaternion && this == (Quaternion)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2 ^ w.GetHashCode(); }
	}

	[Serializable]
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color Lerp(Color a, Color b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Color operator +(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
		public static Color operator -(Color a, Color b) { return new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a); }
		public static Color operator *(Color a, float d) { return new Color(a.r * d, a.g * d, a.b * d, a.a * d); }
		public static Color operator *(Color a, Color b) { return new Color(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a); }
		/// <summary>
		/// Compares the four channels exactly in this stub, unlike Unity, which treats colors
		/// within a tiny distance of each other as equal.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode(); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float MoveTowards(float current, float target, float maxDelta) { return Math.Abs(target - current) <= maxDelta ? target : current + Sign(target - current) * maxDelta; }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}
}
