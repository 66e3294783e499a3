// Stand-in for the iTween plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] args) { return default(Hashtable); }
	public static void MoveTo(GameObject target, Hashtable args) { }
	public static void RotateTo(GameObject target, Hashtable args) { }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { }
	public static void ScaleFrom(GameObject target, Hashtable args) { }
	public static void ScaleTo(GameObject target, Hashtable args) { }
	public enum EaseType
	{
		easeInBack,
		easeInCubic,
		easeOutBounce,
		easeOutCubic,
		easeOutElastic,
		easeOutQuad,
	}
}
