// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public GameObject(string name) { }
		public T AddComponent<T>() where T : Component { return default(T); }
		public static GameObject Find(string name) { return default(GameObject); }
		public static GameObject FindGameObjectWithTag(string tag) { return default(GameObject); }
		public static GameObject FindWithTag(string tag) { return default(GameObject); }
		public T GetComponent<T>() { return default(T); }
		public T GetComponentInChildren<T>() { return default(T); }
		public T[] GetComponentsInChildren<T>() { return default(T[]); }
		public void SetActive(bool value) { }
		public void SendMessage(string methodName) { }
		public void SendMessage(string methodName, object value) { }
		public bool activeInHierarchy { get; set; }
		public bool activeSelf { get; set; }
		public GameObject gameObject { get; set; }
		public int layer { get; set; }
		public Transform transform { get; set; }
	}
}
