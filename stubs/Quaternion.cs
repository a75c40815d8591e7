// Stand-in for Unity's Quaternion, handed on to System.Numerics; not the engine.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		N.Quaternion Numeric { get { return new N.Quaternion(x, y, z, w); } }

		static Quaternion From(N.Quaternion q)
		{
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			float r = MathF.PI / 180;
			return From(N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}

		// The rotation whose forward is the given direction, up kept above; identity for a zero vector.
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.magnitude == 0)
				return identity;
			forward = forward.normalized;
			return Euler(-MathF.Asin(forward.y) * 180 / MathF.PI, MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, 0);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return From(N.Quaternion.Inverse(q.Numeric));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(N.Quaternion.Slerp(a.Numeric, b.Numeric, Math.Clamp(t, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return From(a.Numeric * b.Numeric);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Numeric);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}
}
