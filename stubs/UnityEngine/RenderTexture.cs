// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>A render target of that size; nothing is rendered into it.</summary>
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			mWidth = width;
			mHeight = height;
		}

		public void Release()
		{
		}

		public static RenderTexture active { get; set; }
	}
}
