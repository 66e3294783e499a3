// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
namespace UnityEngine
{
	/// <summary>Keys come from HostLoop.PressKey; nothing else is read.</summary>
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return HostLoop.sKeysDown.Contains(key);
		}
	}
}
