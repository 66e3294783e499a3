// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color
	{
		public Color(float r, float g, float b) : this() { }
		public Color(float r, float g, float b, float a) : this() { }
		public float a;
		public float b;
		public static Color clear { get; set; }
		public float g;
		public static implicit operator Color(Vector4 v) { return default(Color); }
		public static bool operator !=(Color a, Color b) { return default(bool); }
		public float r;
		public static Color white { get; set; }
		public static bool operator ==(Color a, Color b) { return false; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
