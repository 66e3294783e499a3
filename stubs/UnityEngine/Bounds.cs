// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	public struct Bounds
	{
		private Vector3 mCenter;
		private Vector3 mExtents;

		public Bounds(Vector3 center, Vector3 size)
		{
			mCenter = center;
			mExtents = size * 0.5f;
		}

		public Vector3 center
		{
			get { return mCenter; }
			set { mCenter = value; }
		}

		public Vector3 size
		{
			get { return mExtents * 2f; }
			set { mExtents = value * 0.5f; }
		}

		public Vector3 extents
		{
			get { return mExtents; }
			set { mExtents = value; }
		}

		public Vector3 min { get { return mCenter - mExtents; } }
		public Vector3 max { get { return mCenter + mExtents; } }

		/// <summary>Grows the box to hold the point.</summary>
		public void Encapsulate(Vector3 point)
		{
			Vector3 tMin = min;
			Vector3 tMax = max;
			tMin = new Vector3(System.Math.Min(tMin.x, point.x), System.Math.Min(tMin.y, point.y), System.Math.Min(tMin.z, point.z));
			tMax = new Vector3(System.Math.Max(tMax.x, point.x), System.Math.Max(tMax.y, point.y), System.Math.Max(tMax.z, point.z));
			mCenter = (tMin + tMax) * 0.5f;
			mExtents = (tMax - tMin) * 0.5f;
		}
	}
}
