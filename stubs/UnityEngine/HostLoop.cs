// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	public static class HostLoop
	{
		public static void PointAt(GameObject pTarget) { }
	}
}
