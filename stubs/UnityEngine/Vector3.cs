// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public Vector3(float x, float y, float z) : this() { }
		public static float Distance(Vector3 a, Vector3 b) { return default(float); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return default(Vector3); }
		public void Scale(Vector3 scale) { }
		public static Vector3 down { get; set; }
		public static Vector3 forward { get; set; }
		public static Vector3 one { get; set; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return default(Vector3); }
		public static bool operator ==(Vector3 a, Vector3 b) { return default(bool); }
		public static bool operator !=(Vector3 a, Vector3 b) { return default(bool); }
		public static Vector3 operator *(Vector3 a, float d) { return default(Vector3); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return default(Vector3); }
		public static Vector3 right { get; set; }
		public float x;
		public float y;
		public float z;
		public static Vector3 zero { get; set; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
