// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>Plays the tweens of one group on a target object (this one when none is set).</summary>
public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool includeChildren;
	public bool resetOnPlay;

	public void Play(bool pForward)
	{
		GameObject tTarget = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tTweens = tTarget.transform.GetComponentsInChildren<UITweener>(true);
		for (int i = 0; i < tTweens.Length; i++)
		{
			UITweener tTween = tTweens[i];
			if (tTween.tweenGroup != tweenGroup || (!includeChildren && tTween.gameObject != tTarget))
			{
				continue;
			}
			tTween.Play(pForward);
			if (resetOnPlay)
			{
				tTween.ResetToBeginning();
			}
		}
	}
}
