//Stand-in for Unity's engine: vectors, rotations and random draws, the maths handed to System.Numerics.
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}

		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v){ return new Vector3(v.X, v.Y, v.Z); }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return n.Length(); } }

		public Vector3 normalized { get { Vector3 v = this; v.Normalize(); return v; } }

		//Too short a vector becomes zero, as in Unity
		public void Normalize(){
			float m = magnitude;
			this = m > 1e-5f ? this / m : zero;
		}

		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b){ return From(N.Vector3.Cross(a.n, b.n)); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){ return From(N.Vector3.Lerp(a.n, b.n, System.Math.Clamp(t, 0, 1))); }

		public static Vector3 operator +(Vector3 a, Vector3 b){ return From(a.n + b.n); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return From(a.n - b.n); }
		public static Vector3 operator *(Vector3 a, float d){ return From(a.n * d); }
		public static Vector3 operator *(float d, Vector3 a){ return From(a.n * d); }
		public static Vector3 operator /(Vector3 a, float d){ return From(a.n / d); }

		public override string ToString(){
			return System.FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
		}
	}

	public struct Quaternion {
		internal N.Quaternion q;

		Quaternion(N.Quaternion q){ this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		//Turns z degrees about z, then x about x, then y about y, as Unity does
		public static Quaternion Euler(float x, float y, float z){
			float d = Mathf.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * d, x * d, z * d));
		}

		//The rotation whose forward is forward and whose up leans to upwards
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards){
			N.Vector3 f = forward.normalized.n;
			if(f == N.Vector3.Zero){
				return identity;
			}
			N.Vector3 r = N.Vector3.Cross(upwards.n, f);
			if(r.LengthSquared() < 1e-10f){
				r = N.Vector3.Cross(System.Math.Abs(f.Y) < 0.9f ? N.Vector3.UnitY : N.Vector3.UnitX, f);
			}
			r = N.Vector3.Normalize(r);
			N.Vector3 u = N.Vector3.Cross(f, r);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t){
			return new Quaternion(N.Quaternion.Slerp(a.q, b.q, System.Math.Clamp(t, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b){ return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion r, Vector3 v){ return Vector3.From(N.Vector3.Transform(v.n, r.q)); }
	}

	public static class Mathf {
		public const float PI = (float)System.Math.PI;
		public static float Sin(float f){ return (float)System.Math.Sin(f); }
		public static float Cos(float f){ return (float)System.Math.Cos(f); }
	}

	public static class Random {
		static readonly System.Random draws = new System.Random();

		public static float value { get { return (float)draws.NextDouble(); } }
	}
}
