// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>A ray cast from the screen: only the screen point it starts from is kept.</summary>
	public struct Ray
	{
		internal Vector2 mScreenPoint;
	}
}
