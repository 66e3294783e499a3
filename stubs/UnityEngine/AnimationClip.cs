// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>An animation that is not here: it moves nothing and lasts 1 s.</summary>
	public class AnimationClip : Object
	{
		internal float mLength = 1f;

		public float length
		{
			get { return mLength; }
		}
	}
}
