// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>Plays the target's own animation clip forward or backward.</summary>
public class UIPlayAnimation : MonoBehaviour
{
	public Animation target;

	public void Play(bool pForward)
	{
		Animation tTarget = target != null ? target : GetComponentInChildren<Animation>();
		if (tTarget == null)
		{
			return;
		}
		string tClipName = tTarget.clip != null ? tTarget.clip.name : null;
		if (string.IsNullOrEmpty(tClipName) || !tTarget.Play(tClipName))
		{
			return;
		}
		AnimationState tState = tTarget[tClipName];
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
