// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Abs(float f) { return default(float); }
		public static float Clamp(float value, float min, float max) { return default(float); }
		public static int Clamp(int value, int min, int max) { return default(int); }
		public static float Clamp01(float value) { return default(float); }
		public static float Cos(float f) { return default(float); }
		public const float Infinity = 0;
		public static float Lerp(float a, float b, float t) { return default(float); }
		public static float Max(params float[] values) { return default(float); }
		public static int Max(int a, int b) { return default(int); }
		public static int Min(int a, int b) { return default(int); }
		public const float PI = 0;
		public static float Sin(float f) { return default(float); }
	}
}
