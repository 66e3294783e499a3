// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>Plays the tweens on its object.</summary>
public class UIPlayTween : MonoBehaviour
{
	public bool resetOnPlay;

	public void Play(bool pForward)
	{
		UITweener[] tTweens = GetComponentsInChildren<UITweener>(true);
		for (int i = 0; i < tTweens.Length; i++)
		{
			UITweener tTween = tTweens[i];
			if (tTween.gameObject != gameObject)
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
