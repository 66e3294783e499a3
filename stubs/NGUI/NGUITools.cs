// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	public static Camera FindCameraForLayer(int layer) { return default(Camera); }
	public static T FindInParents<T>(GameObject go) where T : Component { return default(T); }
	public static AudioSource PlaySound(AudioClip clip) { return default(AudioSource); }
	public static float soundVolume { get; set; }
}
