// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>No physics: a ray hits only the object that the host says is under the pointer.</summary>
	public class Collider : Component
	{
		public bool enabled = true;

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			if (!enabled || !ReferenceEquals(HostLoop.sPointed, mGameObject) || !Object.IsAlive(mGameObject) || !mGameObject.activeInHierarchy)
			{
				return false;
			}
			hitInfo = Physics.HitOn(mGameObject, ray);
			return true;
		}
	}
}
