// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>Immediate-mode drawing: nothing is drawn.</summary>
	public class GUI
	{
		public static Color color { get; set; }

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}
}
