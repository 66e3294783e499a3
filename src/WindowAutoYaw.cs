using UnityEngine;

/// <summary>
/// Turns its object slowly from side to side around its starting yaw, like a figure in a shop
/// window. The concert turns it off while the character plays.
/// </summary>
public class WindowAutoYaw : MonoBehaviour
{
	public float maxYaw = 15.0f;
	public float period = 6.0f;

	private float mStartYaw;
	private float mTime;

	void Start()
	{
		mStartYaw = transform.localEulerAngles.y;
	}

	void Update()
	{
		mTime += Time.deltaTime;
		Vector3 tAngles = transform.localEulerAngles;
		tAngles.y = mStartYaw + maxYaw * Mathf.Sin(mTime * 2 * Mathf.PI / period);
		transform.localEulerAngles = tAngles;
	}
}
