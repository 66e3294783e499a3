// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) : this() { }
		public bool Contains(Vector2 point) { return default(bool); }
	}
}
