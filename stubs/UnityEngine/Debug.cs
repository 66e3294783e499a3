// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;

namespace UnityEngine
{
	/// <summary>The game's log, to the console.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}
}
