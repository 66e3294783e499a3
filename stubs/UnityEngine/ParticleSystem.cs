// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public void Pause() { }
		public void Play() { }
		public void Stop() { }
		public bool isPlaying { get; set; }
	}
}
