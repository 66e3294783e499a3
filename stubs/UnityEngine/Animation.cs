// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		public IEnumerator GetEnumerator() { yield break; }
		public AnimationClip GetClip(string name) { return default(AnimationClip); }
		public bool IsPlaying(string name) { return default(bool); }
		public bool Play() { return default(bool); }
		public bool Play(string animation) { return default(bool); }
		public void Stop() { }
		public AnimationClip clip { get; set; }
		public bool isPlaying { get; set; }
		public AnimationState this[string name] { get { return default(AnimationState); } set { } }
	}
}
