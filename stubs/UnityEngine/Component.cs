// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public T GetComponent<T>() { return default(T); }
		public T GetComponentInChildren<T>() { return default(T); }
		public T GetComponentInParent<T>() { return default(T); }
		public T[] GetComponentsInChildren<T>() { return default(T[]); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return default(T[]); }
		public GameObject gameObject { get; set; }
		public Transform transform { get; set; }
	}
}
