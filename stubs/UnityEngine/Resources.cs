// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) { return default(Object); }
		public static Object Load(string path, Type systemTypeInstance) { return default(Object); }
		public static T Load<T>(string path) where T : Object { return default(T); }
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return default(AsyncOperation); }
	}
}
