// Engine stand-in, not Unity: the value types the project calls, with only the members it uses.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		
		public static readonly Vector2 zero = new Vector2(0, 0);
		
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		
		public Vector2 normalized { get { float m = magnitude; return (m > 0) ? this / m : zero; } }
		
		// The angle between two directions, in degrees
		public static float Angle(Vector2 a, Vector2 b)
		{
			// A zero-length direction normalises to zero here, so the angle comes out as 90
			// degrees, whereas Unity returns 0 for such input.
			a = a.normalized;
			b = b.normalized;
			return (float)(Math.Acos(Math.Clamp(a.x * b.x + a.y * b.y, -1.0f, 1.0f)) * 180.0 / Math.PI);
		}
		
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
		public static Vector2 operator /(Vector2 a, float f) { return new Vector2(a.x / f, a.y / f); }
	}
	
	public struct Vector3
	{
		public float x, y, z;
		
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		// Multiplies two vectors component by component
		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
		
		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x + 0.0f, y + 0.0f, z + 0.0f);
		}
	}
	
	// A matrix without rotation or translation: its diagonal alone
	public struct Matrix4x4
	{
		public Vector3 diagonal;
		
		// Transform a direction
		public Vector3 MultiplyVector(Vector3 v)
		{
			return Vector3.Scale(diagonal, v);
		}
	}
	
	public struct Color
	{
		public float r, g, b, a;
		
		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
	}
}
