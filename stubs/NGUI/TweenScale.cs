// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float pFactor)
	{
		transform.localScale = Vector3.Lerp(from, to, pFactor);
	}
}
