// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken;
		internal bool mEnabledState;

		internal virtual void OnEngineAwake()
		{
		}

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.mTransform; }
		}

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			Transform tTransform = transform;
			while (!ReferenceEquals(tTransform, null))
			{
				// Inactive objects are searched too here, unlike Unity's GetComponentInParent,
				// which skips objects that are not active.
				T tFound = FirstOf<T>(tTransform.mGameObject);
				if (tFound != null)
				{
					return tFound;
				}
				tTransform = tTransform.mParent;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> tFound = new List<T>();
			CollectInChildren(transform, includeInactive, tFound);
			return tFound.ToArray();
		}

		/// <summary>
		/// Depth first, this object first; inactive objects are skipped. A placeholder adds the component it
		/// is asked for when the search finds none.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T tFound = FindInChildren<T>(transform);
			if (tFound == null && mGameObject.mPlaceholder)
			{
				return mGameObject.GetComponent<T>();
			}
			return tFound;
		}

		private static T FirstOf<T>(GameObject pObject)
		{
			foreach (Component tComponent in pObject.mComponents)
			{
				if (tComponent is T && !tComponent.mDestroyed)
				{
					return (T)(object)tComponent;
				}
			}
			return default(T);
		}

		private static T FindInChildren<T>(Transform pTransform)
		{
			if (!pTransform.mGameObject.activeInHierarchy)
			{
				return default(T);
			}
			T tFound = FirstOf<T>(pTransform.mGameObject);
			if (tFound != null)
			{
				return tFound;
			}
			foreach (Transform tChild in pTransform.mChildren)
			{
				tFound = FindInChildren<T>(tChild);
				if (tFound != null)
				{
					return tFound;
				}
			}
			return default(T);
		}

		private static void CollectInChildren<T>(Transform pTransform, bool pIncludeInactive, List<T> pFound)
		{
			if (!pIncludeInactive && !pTransform.mGameObject.activeInHierarchy)
			{
				return;
			}
			foreach (Component tComponent in pTransform.mGameObject.mComponents)
			{
				if (tComponent is T && !tComponent.mDestroyed)
				{
					pFound.Add((T)(object)tComponent);
				}
			}
			foreach (Transform tChild in pTransform.mChildren)
			{
				CollectInChildren(tChild, pIncludeInactive, pFound);
			}
		}
	}
}
