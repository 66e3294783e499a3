// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	public class BoxCollider : Collider
	{
	}
}
