// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get; internal set; }
		public Vector3 point { get; internal set; }

		/// <summary>Where on the screen the ray started, from 0 to 1 on each side.</summary>
		public Vector2 textureCoord { get; internal set; }
	}
}
