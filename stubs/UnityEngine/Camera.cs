// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public void Render() { }
		public Ray ScreenPointToRay(Vector3 position) { return default(Ray); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return default(Vector3); }
		public Vector3 ViewportToWorldPoint(Vector3 position) { return default(Vector3); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return default(Vector3); }
		public int cullingMask { get; set; }
		public float fieldOfView { get; set; }
		public static Camera main { get; set; }
		public RenderTexture targetTexture { get; set; }
	}
}
