// Stand-in for the NGUI plug-in, which is not in this repository.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its active children out in rows of cells, maxPerLine to a row (0: one row), in child order.
/// Reposition runs at Start and in the next Update after repositionNow is set.
/// </summary>
public class UIGrid : UIWidgetContainer
{
	public enum Sorting
	{
		None,
	}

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
			tChild.localPosition = new Vector3(cellWidth * tAlong, -cellHeight * tLine, tDepth);
		}
	}
}
