// Stand-in for Unity's Vector3, written for this game's code; not the engine.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Any index but 0 or 1 gives z in this stub, unlike Unity, which throws outside 0 to 2.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return magnitude > 0 ? this / magnitude : zero; } }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}

		public static Vector3 operator *(float f, Vector3 a)
		{
			return a * f;
		}

		public static Vector3 operator /(Vector3 a, float f)
		{
			return new Vector3(a.x / f, a.y / f, a.z / f);
		}
	}
}
