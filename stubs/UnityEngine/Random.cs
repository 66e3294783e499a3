// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Random
	{
		public static float Range(float min, float max) { return default(float); }
		public static int Range(int min, int max) { return default(int); }
		public static float value { get; set; }
	}
}
