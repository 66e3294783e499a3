// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public Vector2(float x, float y) : this() { }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return default(Vector2); }
		public float x;
		public float y;
		public static Vector2 zero { get; set; }
	}
}
