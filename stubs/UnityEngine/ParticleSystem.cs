// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>Emits nothing; it only knows whether it is playing.</summary>
	public class ParticleSystem : Component
	{
		[System.NonSerialized]
		private bool mPlaying;

		public bool isPlaying
		{
			get { return mPlaying; }
		}

		public void Play()
		{
			mPlaying = true;
		}

		public void Pause()
		{
			mPlaying = false;
		}

		public void Stop()
		{
			mPlaying = false;
		}
	}
}
