// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static void CaptureScreenshot(string filename) { }
		public static void LoadLevel(string name) { }
		public static void Quit() { }
		public static string persistentDataPath { get; set; }
		public static RuntimePlatform platform { get; set; }
		public static string temporaryCachePath { get; set; }
	}
}
