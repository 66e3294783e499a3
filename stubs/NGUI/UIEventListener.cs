// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public static UIEventListener Get(GameObject go) { return default(UIEventListener); }
	public UIEventListener.VoidDelegate onClick;
	public UIEventListener.VectorDelegate onDrag;
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void VoidDelegate(GameObject go);
}
