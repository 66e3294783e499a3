// Stand-in for the NGUI plug-in, which is not in this repository.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Holds a value in [0, 1] and calls onChange whenever it changes.</summary>
public class UIProgressBar : UIWidgetContainer
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	private float mValue = 1f;

	public float value
	{
		get
		{
			return mValue;
		}
		set
		{
			float tValue = Mathf.Clamp01(value);
			if (tValue == mValue)
			{
				return;
			}
			mValue = tValue;
			EventDelegate.Execute(onChange);
		}
	}
}
