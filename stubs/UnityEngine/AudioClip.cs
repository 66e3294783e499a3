// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>A sound that is not here: silent, of length 0.</summary>
	public class AudioClip : Object
	{
		internal float mLength;

		public float length
		{
			get { return mLength; }
		}
	}
}
