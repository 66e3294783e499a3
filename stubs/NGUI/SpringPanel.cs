// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength) { return default(SpringPanel); }
	public SpringPanel.OnFinished onFinished;
	public delegate void OnFinished();
}
