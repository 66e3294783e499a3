// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public void Pause() { }
		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { }
		public AudioClip clip { get; set; }
		public bool isPlaying { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; }
		public float time { get; set; }
		public float volume { get; set; }
	}
}
