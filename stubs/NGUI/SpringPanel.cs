// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>
/// Springs a panel to a target local position over frames; the clip offset moves back by the
/// same amount, so the clipped content stays in place on screen. onFinished is called on arrival.
/// </summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public float strength = 10f;
	public OnFinished onFinished;

	private float mLastRealTime;

	public static SpringPanel Begin(GameObject pGo, Vector3 pPosition, float pStrength)
	{
		SpringPanel tSpring = pGo.GetComponent<SpringPanel>();
		if (tSpring == null)
		{
			tSpring = pGo.AddComponent<SpringPanel>();
		}
		tSpring.target = pPosition;
		tSpring.strength = pStrength;
		tSpring.onFinished = null;
		tSpring.mLastRealTime = Time.realtimeSinceStartup;
		tSpring.enabled = true;
		return tSpring;
	}

	protected void Update()
	{
		float tNow = Time.realtimeSinceStartup;
		float tDelta = tNow - mLastRealTime;
		mLastRealTime = tNow;
		Vector3 tBefore = transform.localPosition;
		float tBlend = 1f - (float)System.Math.Exp(-strength * tDelta);
		Vector3 tAfter = Vector3.Lerp(tBefore, target, tBlend);
		bool tArrived = Vector3.Distance(tAfter, target) < 0.01f;
		if (tArrived)
		{
			tAfter = target;
		}
		transform.localPosition = tAfter;
		UIPanel tPanel = GetComponent<UIPanel>();
		if (tPanel != null)
		{
			Vector2 tClipOffset = tPanel.clipOffset;
			tPanel.clipOffset = new Vector2(tClipOffset.x - (tAfter.x - tBefore.x), tClipOffset.y - (tAfter.y - tBefore.y));
		}
		if (tArrived)
		{
			enabled = false;
			if (onFinished != null)
			{
				onFinished();
			}
		}
	}
}
