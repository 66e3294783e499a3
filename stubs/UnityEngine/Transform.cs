// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		private Vector3 mLocalPosition = Vector3.zero;
		private Quaternion mLocalRotation = Quaternion.identity;
		private Vector3 mLocalScale = Vector3.one;

		public Vector3 localPosition
		{
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return mLocalRotation; }
			set { mLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return mLocalRotation.eulerAngles; }
			set { mLocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return ReferenceEquals(mParent, null) ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = ReferenceEquals(mParent, null) ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(mParent, null) ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = ReferenceEquals(mParent, null) ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			// The scale here is the plain product of local scales up the chain, with rotation
			// ignored. Unity derives lossyScale from the world matrix, so the two differ under a
			// rotated parent with non-uniform scale.
			get { return ReferenceEquals(mParent, null) ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
		}

		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get { return ReferenceEquals(mParent, null) ? this : mParent.root; }
		}

		public int childCount
		{
			get { return mChildren.Count; }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, mParent))
			{
				return;
			}
			Vector3 tPosition = position;
			Quaternion tRotation = rotation;
			Vector3 tScale = lossyScale;
			if (!ReferenceEquals(mParent, null))
			{
				mParent.mChildren.Remove(this);
			}
			mParent = parent;
			if (!ReferenceEquals(parent, null))
			{
				parent.mChildren.Add(this);
			}
			if (worldPositionStays)
			{
				position = tPosition;
				rotation = tRotation;
				Vector3 tParentScale = ReferenceEquals(parent, null) ? Vector3.one : parent.lossyScale;
				mLocalScale = new Vector3(Divide(tScale.x, tParentScale.x), Divide(tScale.y, tParentScale.y), Divide(tScale.z, tParentScale.z));
			}
			HostLoop.Refresh(mGameObject);
		}

		public void DetachChildren()
		{
			List<Transform> tChildren = new List<Transform>(mChildren);
			foreach (Transform tChild in tChildren)
			{
				tChild.SetParent(null, true);
			}
		}

		/// <summary>
		/// The child at that path ("a/b") or null; a placeholder answers a placeholder child.
		/// </summary>
		public Transform Find(string name)
		{
			Transform tCurrent = this;
			string[] tParts = name.Split('/');
			foreach (string tPart in tParts)
			{
				if (tPart.Length == 0)
				{
					continue;
				}
				Transform tNext = null;
				foreach (Transform tChild in tCurrent.mChildren)
				{
					if (tChild.name == tPart && !tChild.mDestroyed)
					{
						tNext = tChild;
						break;
					}
				}
				// Unity's Find returns null for a missing child. Here, a missing child under a
				// placeholder object is instead created as a new placeholder, parented without
				// moving, and the walk continues into it.
				if (ReferenceEquals(tNext, null))
				{
					if (!tCurrent.mGameObject.mPlaceholder)
					{
						return null;
					}
					GameObject tPlaceholder = new GameObject(tPart, tCurrent.mGameObject.mInScene);
					tPlaceholder.mPlaceholder = true;
					tPlaceholder.mTransform.SetParent(tCurrent, false);
					tNext = tPlaceholder.mTransform;
				}
				tCurrent = tNext;
			}
			return tCurrent;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(mChildren).GetEnumerator();
		}

		public void LookAt(Transform target)
		{
			Vector3 tDirection = target.position - position;
			if (tDirection.sqrMagnitude > 0f)
			{
				rotation = Quaternion.LookRotation(tDirection);
			}
		}

		public void Rotate(Vector3 eulerAngles)
		{
			mLocalRotation = mLocalRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 tPoint = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, position);
			return ReferenceEquals(mParent, null) ? tPoint : mParent.TransformPoint(tPoint);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 tPoint = ReferenceEquals(mParent, null) ? position : mParent.InverseTransformPoint(position);
			tPoint = Quaternion.Inverse(mLocalRotation) * (tPoint - mLocalPosition);
			return new Vector3(Divide(tPoint.x, mLocalScale.x), Divide(tPoint.y, mLocalScale.y), Divide(tPoint.z, mLocalScale.z));
		}

		private static float Divide(float pValue, float pBy)
		{
			return pBy == 0f ? 0f : pValue / pBy;
		}
	}
}
