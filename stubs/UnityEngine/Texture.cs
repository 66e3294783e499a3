// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int mWidth;
		internal int mHeight;

		public Texture()
		{
		}

		public virtual int width
		{
			get { return mWidth; }
			set { mWidth = value; }
		}

		public virtual int height
		{
			get { return mHeight; }
			set { mHeight = value; }
		}
	}
}
