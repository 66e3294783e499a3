// Stand-in for the NGUI plug-in, which is not in this repository.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The root of a UI: its units are screen pixels scaled so that the screen is manualHeight high.</summary>
public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	public int manualHeight = 720;

	protected void OnEnable()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
		}
	}

	protected void OnDisable()
	{
		list.Remove(this);
	}
}
