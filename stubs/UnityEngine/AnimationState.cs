// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float length { get; set; }
		public float speed { get; set; }
		public float time { get; set; }
	}
}
