using UnityEngine;

/// <summary>
/// The stage's level meter: its bars (the children of this object) jump with the sound while
/// audioSource plays and sink back to their rest height when it stops.
/// </summary>
public class spectrumMeter : MonoBehaviour
{
	public AudioSource audioSource;
	public float minHeight = 0.1f;
	public float maxHeight = 1.0f;
	public float fallSpeed = 8.0f;

	void Update()
	{
		bool tIsPlaying = audioSource != null && audioSource.isPlaying && !audioSource.mute;
		foreach (Transform tBar in transform)
		{
			Vector3 tScale = tBar.localScale;
			float tTarget = minHeight;
			if (tIsPlaying)
			{
				tTarget = Mathf.Lerp(minHeight, maxHeight, Random.value * audioSource.volume);
			}
			if (tTarget > tScale.y)
			{
				tScale.y = tTarget;
			}
			else
			{
				tScale.y = Mathf.Lerp(tScale.y, tTarget, Time.deltaTime * fallSpeed);
			}
			tBar.localScale = tScale;
		}
	}
}
