// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Renderer() { }
		public bool enabled { get; set; }
		public Material material { get; set; }
		public Material[] materials { get; set; }
		public Material sharedMaterial { get; set; }
	}
}
