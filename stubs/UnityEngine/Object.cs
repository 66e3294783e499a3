// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj) { }
		public static void DontDestroyOnLoad(Object target) { }
		public static Object Instantiate(Object original) { return default(Object); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return default(Object); }
		public static T Instantiate<T>(T original) where T : Object { return default(T); }
		public string name { get; set; }
		public static implicit operator bool(Object o) { return default(bool); }
	}
}
