// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>Plays its clip when its object is clicked, while enabled.</summary>
public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
	public float volume = 1f;

	private void OnClick()
	{
		if (enabled)
		{
			NGUITools.PlaySound(audioClip, volume);
		}
	}
}
