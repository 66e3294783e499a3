// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>No physics: a ray hits the object that HostLoop.PointAt named, when it is active, and nothing else.</summary>
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			GameObject tTarget = HostLoop.sPointed;
			if (!Object.IsAlive(tTarget) || !tTarget.activeInHierarchy || !tTarget.mInScene)
			{
				return false;
			}
			Collider tCollider = tTarget.GetComponent<Collider>();
			if (tCollider != null && !tCollider.enabled)
			{
				return false;
			}
			hitInfo = HitOn(tTarget, ray);
			return true;
		}

		internal static RaycastHit HitOn(GameObject pTarget, Ray pRay)
		{
			RaycastHit tHit = new RaycastHit();
			tHit.collider = pTarget.GetComponent<Collider>();
			tHit.transform = pTarget.transform;
			tHit.point = pTarget.transform.position;
			tHit.textureCoord = new Vector2(Mathf.Clamp01(pRay.mScreenPoint.x / Screen.width), Mathf.Clamp01(pRay.mScreenPoint.y / Screen.height));
			return tHit;
		}
	}
}
