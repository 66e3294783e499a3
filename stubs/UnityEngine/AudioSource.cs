// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>
	/// Plays nothing aloud; its clock runs in real time while playing. A clip plays to its length, or
	/// for ever when looping.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float volume = 1f;
		[System.NonSerialized]
		private bool mPlaying;
		[System.NonSerialized]
		private float mStartTime;
		[System.NonSerialized]
		private float mStartClock;

		internal override void OnEngineAwake()
		{
			if (playOnAwake && clip != null)
			{
				Play();
			}
		}

		public float time
		{
			get
			{
				float tTime = Played;
				float tLength = clip != null ? clip.length : 0f;
				if (tLength <= 0f)
				{
					return loop ? tTime : 0f;
				}
				return loop ? tTime % tLength : System.Math.Min(tTime, tLength);
			}
			set
			{
				mStartTime = value;
				mStartClock = Time.realtimeSinceStartup;
			}
		}

		public bool isPlaying
		{
			get
			{
				if (!mPlaying || clip == null)
				{
					return false;
				}
				return loop || Played < clip.length;
			}
		}

		/// <summary>How long the clip has played, not wrapped or cut at its length.</summary>
		private float Played
		{
			get { return mPlaying ? mStartTime + Time.realtimeSinceStartup - mStartClock : mStartTime; }
		}

		public void Play()
		{
			if (!isPlaying)
			{
				mStartTime = 0f;
			}
			mPlaying = true;
			mStartClock = Time.realtimeSinceStartup;
		}

		public void Pause()
		{
			mStartTime = time;
			mPlaying = false;
		}

		public void Stop()
		{
			mPlaying = false;
			mStartTime = 0f;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}
}
