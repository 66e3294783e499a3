// Stand-in for the NGUI plug-in, which is not in this repository.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a value of its object from "from" (factor 0) to "to" (factor 1) over duration seconds
/// while enabled, one step a frame, then (style Once) disables itself and calls onFinished.
/// Loop starts over, PingPong turns back. It runs in real time, whatever the time scale.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float mFactor;
	private float mDirection = 1f;
	private bool mStarted;
	private float mDelayLeft;
	private float mLastRealTime;

	protected void OnEnable()
	{
		mLastRealTime = Time.realtimeSinceStartup;
	}

	protected void Update()
	{
		float tNow = Time.realtimeSinceStartup;
		float tDelta = tNow - mLastRealTime;
		mLastRealTime = tNow;
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= tDelta;
			if (mDelayLeft > 0f)
			{
				return;
			}
			tDelta = -mDelayLeft;
			mDelayLeft = 0f;
		}
		mFactor += (duration > 0f ? tDelta / duration : 1f) * mDirection;
		if (style == Style.Loop)
		{
			mFactor -= (float)System.Math.Floor(mFactor);
		}
		else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
			mFactor = Mathf.Clamp01(mFactor);
			mDirection = -mDirection;
		}
		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}
		OnUpdate(mFactor, false);
	}

	public void Play(bool pForward)
	{
		mDirection = pForward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Puts the tween back at its start (the "from" end when forward) to play again.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		OnUpdate(mFactor, false);
	}

	/// <summary>Applies the value at pFactor (0: from, 1: to) to the target.</summary>
	protected abstract void OnUpdate(float pFactor, bool pIsFinished);
}
