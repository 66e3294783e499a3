// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>Plays an animation clip forward or backward (the target's own clip when none is named).</summary>
public class UIPlayAnimation : MonoBehaviour
{
	public Animation target;
	public string clipName;

	public void Play(bool pForward)
	{
		Animation tTarget = target != null ? target : GetComponentInChildren<Animation>();
		if (tTarget == null)
		{
			return;
		}
		string tClipName = clipName;
		if (string.IsNullOrEmpty(tClipName) && tTarget.clip != null)
		{
			tClipName = tTarget.clip.name;
		}
		if (string.IsNullOrEmpty(tClipName) || !tTarget.Play(tClipName))
		{
			return;
		}
		AnimationState tState = tTarget[tClipName];
		if (tState == null)
		{
			return;
		}
		float tSpeed = Mathf.Abs(tState.speed);
		if (tSpeed == 0f)
		{
			tSpeed = 1f;
		}
		tState.speed = pForward ? tSpeed : -tSpeed;
		if (!pForward && tState.time == 0f)
		{
			tState.time = tState.length;
		}
	}
}
