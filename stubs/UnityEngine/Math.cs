// Stand-in for Unity's value types and maths (UnityEngine): Vector2, Vector3, Quaternion (kept as
// Euler angles), Color, Rect, Mathf and Random. Only what the game's scripts and the example call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 one => new Vector2 (1, 1);
		/// <summary>
		/// Exact comparison in this stub; Unity's == on vectors also counts values within about
		/// 1e-5 as equal.
		/// </summary>
		public static bool operator == (Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
		public static bool operator != (Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public override bool Equals (object o) => o is Vector2 v && v == this;
		public override int GetHashCode () => (x, y).GetHashCode ();
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0}, {1})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public float sqrMagnitude => x * x + y * y + z * z;

		public void Normalize ()
		{
			float m = (float)Math.Sqrt (sqrMagnitude);
			if (m > 0)
				this = this * (1 / m);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			return a + (b - a) * t;
		}

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
	}

	public struct Quaternion
	{
		/// <summary>
		/// Angles are kept exactly as given, with no normalisation; Unity's Quaternion stores x, y,
		/// z and w and reports eulerAngles within 0 to 360.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion ();
		public static Quaternion Euler (Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color cyan => new Color (0, 1, 1);

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2}x{3})", x, y, width, height);
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Sin (float f) => (float)Math.Sin (f);
		public static float Cos (float f) => (float)Math.Cos (f);
		public static float Abs (float f) => Math.Abs (f);
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static int RoundToInt (float f) => (int)Math.Round (f);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed) => random = new System.Random (seed);

		// max is excluded, as in Unity's int Range.
		public static int Range (int min, int max) => random.Next (min, max);
	}
}
