// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public Vector4 baseClipRegion { get; set; }
	public Vector2 clipOffset { get; set; }
}
