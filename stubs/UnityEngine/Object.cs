// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		private string mName = "";
		internal bool mDestroyed;

		public string name
		{
			get
			{
				Component tComponent = this as Component;
				return ReferenceEquals(tComponent, null) || ReferenceEquals(tComponent.mGameObject, null) ? mName : tComponent.mGameObject.name;
			}
			set
			{
				Component tComponent = this as Component;
				if (ReferenceEquals(tComponent, null) || ReferenceEquals(tComponent.mGameObject, null))
				{
					mName = value;
				}
				else
				{
					tComponent.mGameObject.name = value;
				}
			}
		}

		public static void Destroy(Object obj)
		{
			if (!IsAlive(obj))
			{
				return;
			}
			HostLoop.ScheduleDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Transform tTransform = Cloner.TransformOf(target);
			if (tTransform != null && IsAlive(tTransform.mGameObject))
			{
				tTransform.root.mGameObject.mKeepOnLoad = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object tClone = Cloner.Clone(original);
			Transform tTransform = Cloner.TransformOf(tClone);
			if (tTransform != null)
			{
				tTransform.position = position;
				tTransform.rotation = rotation;
			}
			return tClone;
		}

		internal static bool IsAlive(Object pObject)
		{
			return !ReferenceEquals(pObject, null) && !pObject.mDestroyed;
		}

		public static implicit operator bool(Object o)
		{
			return IsAlive(o);
		}

		/// <summary>
		/// Two distinct destroyed objects compare equal here, since only liveness is checked once
		/// either side is dead; Unity compares their instance IDs and finds them unequal.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool tAliveA = IsAlive(a);
			bool tAliveB = IsAlive(b);
			if (!tAliveA || !tAliveB)
			{
				return tAliveA == tAliveB;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			if (ReferenceEquals(o, null))
			{
				return !IsAlive(this);
			}
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}
}
