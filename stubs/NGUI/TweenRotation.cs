// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>Turns its object between two sets of local Euler angles.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float pFactor)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, pFactor));
	}
}
