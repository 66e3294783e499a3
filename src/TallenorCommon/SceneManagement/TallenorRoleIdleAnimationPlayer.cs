/*
 * PlayAnim is the one place that starts a clip: it stops the outgoing clip's sound, resets the
 * basic timer, then plays the clip and its sound. Update starts the basic clip when nothing is
 * current, counts time while the basic clip is current, and when the Animation stops playing the
 * current clip it picks the next one. NextSpecialAnim keeps the order state, and
 * UpdateAnimationDatas resets it.
 */
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;

namespace TallenorCommon.SceneManagement
{
	/// <summary>
	/// Plays a character's idle animation on its Animation: the basic clip loops, and once it has run for the
	/// data's interval a special clip follows (chosen by the switch mode), then the basic clip again. A special
	/// clip's sound plays through the AudioSource of this object.
	/// </summary>
	public class TallenorRoleIdleAnimationPlayer : MonoBehaviour
	{
		TallenorRoleIdleAnimPlayerData mData;
		bool mAudioEnabled;
		/// <summary>
		/// Null means nothing has started yet, and Update then starts the basic clip.
		/// </summary>
		TallenorRoleIdleAnimData mCurrAnim;
		TallenorRoleIdleAnimData mLastSpecialAnim;
		/// <summary>
		/// In SpecialOneByOne this wraps around; in SpecialOneByOneOnce it grows past the count.
		/// </summary>
		int mNextSpecialIndex;
		/// <summary>
		/// Seconds since the basic clip last started. PlayAnim zeroes it on each restart, so a
		/// special clip follows only once a single run reaches the interval.
		/// </summary>
		float mBasicAnimTime;

		/// <summary>
		/// Takes new idle data. pRestart starts its basic clip now instead of after the current clip;
		/// pAudioEnabled lets special clips play their sounds.
		/// </summary>
		public void UpdateAnimationDatas(TallenorRoleIdleAnimPlayerData pData, bool pRestart, bool pAudioEnabled)
		{
			mData = pData;
			mAudioEnabled = pAudioEnabled;
			mLastSpecialAnim = null;
			mNextSpecialIndex = 0;
			mBasicAnimTime = 0f;
			// Without a restart, the current clip finishes, and Update then continues from the new
			// data.
			if (pRestart && mData != null)
			{
				PlayAnim(mData.BasicAnim);
			}
		}

		/// <summary>
		/// pToSpecial plays the next special clip now; otherwise the basic clip starts again.
		/// </summary>
		public void SwitchAnimation(bool pToSpecial)
		{
			if (mData == null)
			{
				return;
			}
			// Null here, either because there are no specials or because the Once list is used up,
			// falls back to the basic clip.
			TallenorRoleIdleAnimData tSpecial = pToSpecial ? NextSpecialAnim() : null;
			PlayAnim(tSpecial != null ? tSpecial : mData.BasicAnim);
		}

		public void StopAnimation()
		{
			StopAudio();
			Animation tAnimation = GetComponent<Animation>();
			if (tAnimation != null && mCurrAnim != null && !string.IsNullOrEmpty(mCurrAnim.AnimName))
			{
				tAnimation.Stop();
			}
			mCurrAnim = null;
		}

		void Update()
		{
			if (mData == null)
			{
				return;
			}
			if (mCurrAnim == null)
			{
				PlayAnim(mData.BasicAnim);
				return;
			}
			if (mCurrAnim == mData.BasicAnim)
			{
				mBasicAnimTime += Time.deltaTime;
			}
			if (AnimIsPlaying(mCurrAnim))
			{
				return;
			}

			TallenorRoleIdleAnimData tNext = null;
			// A negative interval never leads to a special clip.
			if (mCurrAnim == mData.BasicAnim && mData.Interval >= 0f && mBasicAnimTime >= mData.Interval)
			{
				tNext = NextSpecialAnim();
			}
			PlayAnim(tNext != null ? tNext : mData.BasicAnim);
		}

		void OnDisable()
		{
			StopAudio();
		}

		TallenorRoleIdleAnimData NextSpecialAnim()
		{
			List<TallenorRoleIdleAnimData> tSpecials = mData.SpecialAnims;
			if (tSpecials == null || tSpecials.Count == 0)
			{
				return null;
			}
			TallenorRoleIdleAnimData tAnim = null;
			switch (mData.Mode)
			{
				case TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOne:
					// The modulo keeps the index valid if the list has shrunk since the last call.
					tAnim = tSpecials[mNextSpecialIndex % tSpecials.Count];
					mNextSpecialIndex = (mNextSpecialIndex + 1) % tSpecials.Count;
					break;
				case TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOneOnce:
					// Once the list is used up, this returns null until UpdateAnimationDatas
					// resets the index.
					if (mNextSpecialIndex < tSpecials.Count)
					{
						tAnim = tSpecials[mNextSpecialIndex];
						mNextSpecialIndex++;
					}
					break;
				case TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently:
					int tIndex = Random.Range(0, tSpecials.Count);
					if (tSpecials.Count > 1 && tSpecials[tIndex] == mLastSpecialAnim)
					{
						// Adds 1 to Count-1, which lands on a different index. For example, with
						// Count 3 and index 1, this gives 2 or 0.
						tIndex = (tIndex + 1 + Random.Range(0, tSpecials.Count - 1)) % tSpecials.Count;
					}
					tAnim = tSpecials[tIndex];
					break;
			}
			if (tAnim != null)
			{
				mLastSpecialAnim = tAnim;
			}
			return tAnim;
		}

		void PlayAnim(TallenorRoleIdleAnimData pAnim)
		{
			// Runs before mCurrAnim changes, so the outgoing clip's sound is the one stopped.
			StopAudio();
			mCurrAnim = pAnim;
			if (pAnim == null)
			{
				return;
			}
			if (pAnim == mData.BasicAnim)
			{
				mBasicAnimTime = 0f;
			}
			Animation tAnimation = GetComponent<Animation>();
			if (tAnimation != null && !string.IsNullOrEmpty(pAnim.AnimName))
			{
				tAnimation.Play(pAnim.AnimName);
			}
			PlayAudio(pAnim.AudioData);
		}

		bool AnimIsPlaying(TallenorRoleIdleAnimData pAnim)
		{
			Animation tAnimation = GetComponent<Animation>();
			// A clip with no name, or no Animation component, counts as finished, so Update moves
			// on next frame.
			return tAnimation != null && !string.IsNullOrEmpty(pAnim.AnimName) && tAnimation.IsPlaying(pAnim.AnimName);
		}

		void PlayAudio(TallenorRoleIdleAnimAudioData pAudioData)
		{
			// A sound needs both this player's flag and the global music setting.
			if (pAudioData == null || !mAudioEnabled || !TallenorGlobalDefs.Settings_MusicIsOn || string.IsNullOrEmpty(pAudioData.AudioResourceName))
			{
				return;
			}
			AudioClip tClip = Resources.Load(pAudioData.AudioResourceName, typeof(AudioClip)) as AudioClip;
			if (tClip == null)
			{
				return;
			}
			AudioSource tSource = GetComponent<AudioSource>();
			if (tSource == null)
			{
				// Added lazily, with playOnAwake off so the source makes no sound before a clip is
				// assigned.
				tSource = gameObject.AddComponent<AudioSource>();
				tSource.playOnAwake = false;
			}
			tSource.clip = tClip;
			tSource.loop = pAudioData.AudioIsLoop;
			tSource.Play();
		}

		void StopAudio()
		{
			AudioSource tSource = GetComponent<AudioSource>();
			// Stops the source only when the current clip carries sound data.
			if (tSource != null && mCurrAnim != null && mCurrAnim.AudioData != null && tSource.isPlaying)
			{
				tSource.Stop();
			}
		}
	}
}
