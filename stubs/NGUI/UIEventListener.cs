// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>Hands an object's UI messages (OnClick, OnDrag) to delegates.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject pGo);
	public delegate void VectorDelegate(GameObject pGo, Vector2 pDelta);

	public VoidDelegate onClick;
	public VectorDelegate onDrag;

	public static UIEventListener Get(GameObject pGo)
	{
		UIEventListener tListener = pGo.GetComponent<UIEventListener>();
		if (tListener == null)
		{
			tListener = pGo.AddComponent<UIEventListener>();
		}
		return tListener;
	}

	private void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}

	private void OnDrag(Vector2 pDelta)
	{
		if (onDrag != null)
		{
			onDrag(gameObject, pDelta);
		}
	}
}
