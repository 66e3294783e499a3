// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Plays its clips in game time and moves nothing. A clip that is not here is blank and lasts 1 s;
	/// asking for a clip by name that it does not have gives a blank one, and so does the default clip of
	/// a scene placeholder.
	/// </summary>
	public class Animation : Behaviour
	{
		private AnimationClip mClip;
		public bool playAutomatically = true;
		public bool loop;
		[System.NonSerialized]
		private Dictionary<string, AnimationState> mStates;

		public AnimationClip clip
		{
			get
			{
				if (mClip == null && !ReferenceEquals(mGameObject, null) && mGameObject.mPlaceholder)
				{
					mClip = new AnimationClip();
					mClip.name = mGameObject.name;
				}
				return mClip;
			}
			set
			{
				mClip = value;
			}
		}

		internal override void OnEngineAwake()
		{
			if (playAutomatically && mClip != null)
			{
				Play();
			}
		}

		private Dictionary<string, AnimationState> States
		{
			get
			{
				if (mStates == null)
				{
					mStates = new Dictionary<string, AnimationState>();
					if (clip != null)
					{
						mStates[clip.name] = new AnimationState(clip);
					}
				}
				return mStates;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState tState;
				if (!States.TryGetValue(name, out tState))
				{
					AnimationClip tClip = new AnimationClip();
					tClip.name = name;
					tState = new AnimationState(tClip);
					States[name] = tState;
				}
				return tState;
			}
		}

		public AnimationClip GetClip(string name)
		{
			return this[name].mClip;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState tState in States.Values)
				{
					if (tState.IsRunning(loop))
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState tState;
			return States.TryGetValue(name, out tState) && tState.IsRunning(loop);
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string animation)
		{
			AnimationState tState;
			if (!States.TryGetValue(animation, out tState))
			{
				return false;
			}
			Stop();
			tState.Start();
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState tState in States.Values)
			{
				tState.Stop();
			}
		}
	}
}
