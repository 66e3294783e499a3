// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public static void DeleteAll() { }
		public static float GetFloat(string key) { return default(float); }
		public static int GetInt(string key) { return default(int); }
		public static int GetInt(string key, int defaultValue) { return default(int); }
		public static string GetString(string key) { return default(string); }
		public static bool HasKey(string key) { return default(bool); }
		public static void Save() { }
		public static void SetFloat(string key, float value) { }
		public static void SetInt(string key, int value) { }
		public static void SetString(string key, string value) { }
	}
}
