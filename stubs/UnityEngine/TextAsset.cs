// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>A data file from Resources.</summary>
	public class TextAsset : Object
	{
		internal string mText = "";
		internal byte[] mBytes = new byte[0];

		public string text
		{
			get { return mText; }
		}

		public byte[] bytes
		{
			get { return mBytes; }
		}

		public override string ToString()
		{
			return mText;
		}
	}
}
