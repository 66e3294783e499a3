// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public float cellHeight;
	public float cellWidth;
	public int maxPerLine;
	public bool repositionNow;
	public UIGrid.Sorting sorting;
	public enum Sorting
	{
		None,
	}
}
