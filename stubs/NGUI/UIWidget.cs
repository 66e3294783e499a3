// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : UIRect
{
	public virtual void MakePixelPerfect() { }
	public void SetDimensions(int w, int h) { }
	public bool autoResizeBoxCollider;
	public Color color { get; set; }
	public int depth { get; set; }
	public int height { get; set; }
	public int width { get; set; }
}
