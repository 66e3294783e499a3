// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public Transform cachedTransform
	{
		get
		{
			return transform;
		}
	}
}
