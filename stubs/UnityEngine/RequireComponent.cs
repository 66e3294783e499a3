// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;

namespace UnityEngine
{
	/// <summary>AddComponent adds these components first when the object has none of them.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type[] mTypes;

		public RequireComponent(Type requiredComponent)
		{
			mTypes = new Type[] { requiredComponent };
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2)
		{
			mTypes = new Type[] { requiredComponent, requiredComponent2 };
		}
	}
}
