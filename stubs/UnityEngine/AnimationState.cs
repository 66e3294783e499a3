// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>One clip of an Animation: its playhead, which runs in game time times speed while playing.</summary>
	public class AnimationState
	{
		internal AnimationClip mClip;
		internal bool mPlaying;
		private float mTime;
		private float mSince;
		private float mSpeed = 1f;

		internal AnimationState(AnimationClip pClip)
		{
			mClip = pClip;
		}

		public string name
		{
			get { return mClip.name; }
		}

		public float length
		{
			get { return mClip.length; }
		}

		public float speed
		{
			get { return mSpeed; }
			set
			{
				mTime = time;
				mSince = Time.time;
				mSpeed = value;
			}
		}

		public float time
		{
			get { return mPlaying ? mTime + (Time.time - mSince) * mSpeed : mTime; }
			set
			{
				mTime = value;
				mSince = Time.time;
			}
		}

		internal bool IsRunning(bool pLoop)
		{
			if (!mPlaying)
			{
				return false;
			}
			float tTime = time;
			return pLoop && length > 0f || (tTime >= 0f && tTime < length);
		}

		internal void Start()
		{
			mPlaying = true;
			time = 0f;
		}

		internal void Stop()
		{
			mPlaying = false;
			mTime = 0f;
		}
	}
}
