// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Quaternion
	{
		public static Quaternion Euler(Vector3 euler) { return default(Quaternion); }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return default(Quaternion); }
		public static Quaternion identity { get; set; }
	}
}
