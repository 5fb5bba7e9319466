// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>2D vector with Unity's semantics (implicit to Vector3).</summary>
	public struct Vector2 : IEquatable<Vector2>
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public bool Equals(Vector2 other) { return x.Equals(other.x) && y.Equals(other.y); }
		public override bool Equals(object other) { return other is Vector2 && Equals((Vector2)other); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }

		public override string ToString()
		{
			return "(" + F1(x) + ", " + F1(y) + ")";
		}

		/// <summary>One decimal, invariant culture; a value that rounds to zero shows as 0.0, never -0.0.</summary>
		static string F1(float v)
		{
			string s = v.ToString("F1", CultureInfo.InvariantCulture);
			return s == "-0.0" ? "0.0" : s;
		}
	}
}
