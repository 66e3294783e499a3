// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int height { get; set; }
		public static int width { get; set; }
	}
}
