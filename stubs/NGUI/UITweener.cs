// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>
/// Moves a value of its object from "from" (factor 0) to "to" (factor 1) over duration seconds
/// while enabled, one step a frame, then disables itself. It runs in real time, whatever the time
/// scale.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	private float mFactor;
	private float mDirection = 1f;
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
		mFactor += (duration > 0f ? tDelta / duration : 1f) * mDirection;
		if (mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			enabled = false;
		}
		OnUpdate(mFactor);
	}

	public void Play(bool pForward)
	{
		mDirection = pForward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Puts the tween back at its start (the "from" end when forward) to play again.</summary>
	public void ResetToBeginning()
	{
		mFactor = mDirection < 0f ? 1f : 0f;
		OnUpdate(mFactor);
	}

	/// <summary>Applies the value at pFactor (0: from, 1: to) to the target.</summary>
	protected abstract void OnUpdate(float pFactor);
}
