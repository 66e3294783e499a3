// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
				{
					return;
				}
				mEnabled = value;
				HostLoop.Refresh(this);
			}
		}
	}
}
