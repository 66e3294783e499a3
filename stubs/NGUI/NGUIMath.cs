// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUIMath
{
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans) { return default(Bounds); }
}
