// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>Game time stepped by HostLoop: 1/30 s a frame (scaled by timeScale; real time is not).</summary>
	public static class Time
	{
		public static float time { get { return HostLoop.sTime; } }
		public static float deltaTime { get { return HostLoop.sDeltaTime; } }
		public static float realtimeSinceStartup { get { return HostLoop.sRealTime; } }
		public static int frameCount { get { return HostLoop.sFrame; } }

		public static float timeScale
		{
			get { return HostLoop.sTimeScale; }
			set { HostLoop.sTimeScale = value; }
		}
	}
}
