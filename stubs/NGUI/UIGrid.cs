// Stand-in for the NGUI plug-in, which is not in this repository.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its active children out in cells, maxPerLine to a line (0: one line), in child order.
/// Reposition runs at Start and in the next Update after repositionNow is set.
/// </summary>
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public enum Sorting
	{
		None,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	protected void Start()
	{
		Reposition();
	}

	protected void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		List<Transform> tChildren = new List<Transform>();
		foreach (Transform tChild in transform)
		{
			if (tChild.gameObject.activeSelf)
			{
				tChildren.Add(tChild);
			}
		}
		for (int i = 0; i < tChildren.Count; i++)
		{
			int tAlong = maxPerLine > 0 ? i % maxPerLine : i;
			int tLine = maxPerLine > 0 ? i / maxPerLine : 0;
			Transform tChild = tChildren[i];
			float tDepth = tChild.localPosition.z;
			if (arrangement == Arrangement.Horizontal)
			{
				tChild.localPosition = new Vector3(cellWidth * tAlong, -cellHeight * tLine, tDepth);
			}
			else
			{
				tChild.localPosition = new Vector3(cellWidth * tLine, -cellHeight * tAlong, tDepth);
			}
		}
	}
}
