// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; set; }
		public static int frameCount { get; set; }
		public static float realtimeSinceStartup { get; set; }
		public static float time { get; set; }
		public static float timeScale { get; set; }
	}
}
