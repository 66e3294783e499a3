// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector4
	{
		public Vector4(float x, float y, float z, float w) : this() { }
		public float x;
		public float y;
		public float z;
		public float w;
	}
}
