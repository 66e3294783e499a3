using System;
using System.Collections;
using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// Shows and hides a piece of UI with a short transition: by default a scale from nothing to its
	/// size over duration seconds (or at once while the object is inactive); a scene may give its
	/// own transition coroutines, which get the progress already made (0 to 1) and an action to
	/// call when done.
	/// </summary>
	public class TallenorUITransitionPlayer : MonoBehaviour
	{
		private enum TransitionStatus
		{
			Showed,
			Appearing,
			Hided,
			Disappearing,
		}

		public float duration = 0.3f;

		public Func<float, Action, IEnumerator> appearCoroutneFunc;
		public Func<float, Action, IEnumerator> disappearCoroutneFunc;

		public event Action<TallenorUITransitionPlayer> onUIAppeared;
		public event Action<TallenorUITransitionPlayer> onUIDisappeared;

		private TransitionStatus mStatus = TransitionStatus.Showed;
		private float mProgress = 1f;
		private bool mShowedScaleKept;
		private Vector3 mShowedScale;
		private int mTransitionVersion;

		public bool IsShowed
		{
			get
			{
				return mStatus == TransitionStatus.Showed;
			}
		}

		public bool IsHided
		{
			get
			{
				return mStatus == TransitionStatus.Hided;
			}
		}

		/// <summary>
		/// Plays the appear transition; a player already shown plays it again from nothing.
		/// </summary>
		public void Appear()
		{
			if (mStatus == TransitionStatus.Appearing)
			{
				return;
			}
			if (mStatus == TransitionStatus.Showed)
			{
				mProgress = 0f;
			}
			Play(true);
		}

		/// <summary>
		/// Plays the disappear transition; a player already hidden ends it at once.
		/// </summary>
		public void Disappear()
		{
			if (mStatus == TransitionStatus.Disappearing)
			{
				return;
			}
			Play(false);
		}

		private void Play(bool pAppear)
		{
			if (!mShowedScaleKept)
			{
				mShowedScaleKept = true;
				mShowedScale = transform.localScale;
			}
			mTransitionVersion++;
			mStatus = pAppear ? TransitionStatus.Appearing : TransitionStatus.Disappearing;
			Func<float, Action, IEnumerator> tCoroutineFunc = pAppear ? appearCoroutneFunc : disappearCoroutneFunc;
			if (!gameObject.activeInHierarchy)
			{
				if (tCoroutineFunc == null)
				{
					transform.localScale = mShowedScale * (pAppear ? 1f : 0f);
				}
				Finish(pAppear, mTransitionVersion);
				return;
			}
			if (tCoroutineFunc != null)
			{
				StartCoroutine(CustomTransition(tCoroutineFunc, pAppear, mTransitionVersion));
			}
			else
			{
				StartCoroutine(ScaleTransition(pAppear, mTransitionVersion));
			}
		}

		private IEnumerator CustomTransition(Func<float, Action, IEnumerator> pCoroutineFunc, bool pAppear, int pVersion)
		{
			float tDone = pAppear ? mProgress : 1f - mProgress;
			yield return StartCoroutine(pCoroutineFunc(tDone, delegate()
			{
				Finish(pAppear, pVersion);
			}));
			Finish(pAppear, pVersion);
		}

		private IEnumerator ScaleTransition(bool pAppear, int pVersion)
		{
			float tTarget = pAppear ? 1f : 0f;
			while (pVersion == mTransitionVersion && mProgress != tTarget)
			{
				float tStep = duration > 0f ? Time.deltaTime / duration : 1f;
				mProgress = pAppear ? Math.Min(1f, mProgress + tStep) : Math.Max(0f, mProgress - tStep);
				transform.localScale = mShowedScale * mProgress;
				if (mProgress != tTarget)
				{
					yield return null;
				}
			}
			Finish(pAppear, pVersion);
		}

		private void Finish(bool pAppear, int pVersion)
		{
			if (pVersion != mTransitionVersion)
			{
				return;
			}
			mTransitionVersion++;
			mProgress = pAppear ? 1f : 0f;
			mStatus = pAppear ? TransitionStatus.Showed : TransitionStatus.Hided;
			if (pAppear)
			{
				if (onUIAppeared != null)
				{
					onUIAppeared(this);
				}
			}
			else if (onUIDisappeared != null)
			{
				onUIDisappeared(this);
			}
		}
	}
}
