// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActiveSelf = true;
		internal bool mInScene;
		internal bool mPlaceholder;
		internal bool mKeepOnLoad;
		private string mTag = "Untagged";
		private int mLayer;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string pName, bool pInScene)
		{
			this.name = pName;
			mInScene = pInScene;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (pInScene)
			{
				HostLoop.Register(this);
			}
		}

		public Transform transform
		{
			get { return mTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return mTag; }
			// Any string is taken as a tag here, while Unity throws for a tag that is not defined.
			set { mTag = value; }
		}

		public int layer
		{
			get { return mLayer; }
			set { mLayer = value; }
		}

		public bool activeSelf
		{
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform tParent = mTransform.mParent;
				return mActiveSelf && (ReferenceEquals(tParent, null) || tParent.mGameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value)
			{
				return;
			}
			mActiveSelf = value;
			HostLoop.Refresh(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent tRequire in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type tRequired in tRequire.mTypes)
				{
					if (!HasComponent(tRequired))
					{
						AddComponent(tRequired);
					}
				}
			}
			Component tComponent = (Component)Activator.CreateInstance(componentType, true);
			tComponent.mGameObject = this;
			mComponents.Add(tComponent);
			HostLoop.Refresh(tComponent);
			return tComponent;
		}

		private bool HasComponent(Type pType)
		{
			foreach (Component tComponent in mComponents)
			{
				if (pType.IsInstanceOfType(tComponent) && !tComponent.mDestroyed)
				{
					return true;
				}
			}
			return false;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			for (int i = 0; i < mComponents.Count; i++)
			{
				if (type.IsInstanceOfType(mComponents[i]) && !mComponents[i].mDestroyed)
				{
					return mComponents[i];
				}
			}
			// On a placeholder, a missing component is added and returned, where Unity returns
			// null.
			if (mPlaceholder && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
			{
				return AddComponent(type);
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return mTransform.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return mTransform.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return mTransform.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName)
		{
			HostLoop.SendMessage(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			HostLoop.SendMessage(this, methodName, value, true);
		}

		/// <summary>
		/// The first active scene object of that name, or of that path ("a/b"). When the scene holds no
		/// such object at all, a kept blank placeholder stands in for it; an object that the game made
		/// later goes before that placeholder.
		/// </summary>
		public static GameObject Find(string name)
		{
			// A leading "/" is dropped, so "/a" also matches an "a" that is not a root, unlike
			// Unity, where "/a" matches only a root object.
			string tPath = name.TrimStart('/');
			int tSlash = tPath.IndexOf('/');
			string tRootName = tSlash < 0 ? tPath : tPath.Substring(0, tSlash);
			bool tAny = false;
			GameObject tPlaceholder = null;
			foreach (GameObject tObject in HostLoop.SceneObjects())
			{
				if (tObject.name != tRootName || (tSlash >= 0 && !ReferenceEquals(tObject.mTransform.mParent, null)))
				{
					continue;
				}
				if (tObject.mPlaceholder && ReferenceEquals(tObject.mTransform.mParent, null))
				{
					tPlaceholder = tObject;
					continue;
				}
				tAny = true;
				if (!tObject.activeInHierarchy)
				{
					continue;
				}
				if (tSlash < 0)
				{
					return tObject;
				}
				Transform tChild = tObject.mTransform.Find(tPath.Substring(tSlash + 1));
				if (tChild != null && tChild.gameObject.activeInHierarchy)
				{
					return tChild.gameObject;
				}
			}
			if (tAny)
			{
				return null;
			}
			if (tPlaceholder == null)
			{
				tPlaceholder = HostLoop.Placeholder(tRootName, null);
			}
			if (tSlash < 0)
			{
				return tPlaceholder;
			}
			return tPlaceholder.mTransform.Find(tPath.Substring(tSlash + 1)).gameObject;
		}

		public static GameObject FindWithTag(string tag)
		{
			bool tAny = false;
			GameObject tPlaceholder = null;
			foreach (GameObject tObject in HostLoop.SceneObjects())
			{
				if (tObject.mTag != tag)
				{
					continue;
				}
				if (tObject.mPlaceholder && ReferenceEquals(tObject.mTransform.mParent, null))
				{
					tPlaceholder = tObject;
					continue;
				}
				tAny = true;
				if (tObject.activeInHierarchy)
				{
					return tObject;
				}
			}
			if (tAny)
			{
				return null;
			}
			// When no object has the tag, a placeholder comes back, where Unity returns null.
			return tPlaceholder ?? HostLoop.Placeholder(tag, tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}
	}
}
