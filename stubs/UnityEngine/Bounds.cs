// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; }
	}
}
