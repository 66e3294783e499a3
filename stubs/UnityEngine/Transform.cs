// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public void DetachChildren() { }
		public Transform Find(string name) { return default(Transform); }
		public Transform FindChild(string name) { return default(Transform); }
		public IEnumerator GetEnumerator() { return default(IEnumerator); }
		public void LookAt(Transform target) { }
		public void Rotate(Vector3 eulerAngles) { }
		public void Rotate(float xAngle, float yAngle, float zAngle) { }
		public void SetParent(Transform parent) { }
		public Vector3 TransformPoint(Vector3 position) { return default(Vector3); }
		public int childCount { get; set; }
		public Vector3 eulerAngles { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; }
		public Transform parent { get; set; }
		public Vector3 position { get; set; }
		public Transform root { get; set; }
		public Quaternion rotation { get; set; }
	}
}
