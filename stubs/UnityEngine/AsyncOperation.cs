// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>Work that the stand-in does at once: always done.</summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone
		{
			get { return true; }
		}
	}
}
