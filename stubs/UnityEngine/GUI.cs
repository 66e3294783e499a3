// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
		public static Color color { get; set; }
	}
}
