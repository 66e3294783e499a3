// Stand-in for the native Android permission wrapper: a phone plug-in that is not in this repository.
using System;

/// <summary>
/// The phone's permission prompts. No permission is granted and every request is answered
/// "denied", unless a test sets PermissionsGranted.
/// </summary>
public class AndroidPermissionsWrapper
{
	/// <summary>The answer to every check and request; only a test sets it.</summary>
	public static bool PermissionsGranted;

	private static AndroidPermissionsWrapper mInstance;

	public event Action<string[], bool[]> OnRequestPermissionsResultEvent;

	public static AndroidPermissionsWrapper Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new AndroidPermissionsWrapper();
			}
			return mInstance;
		}
	}

	public bool CheckSelfPermission(string pPermission)
	{
		return PermissionsGranted;
	}

	public void RequestPermissions(string[] pPermissions)
	{
		bool[] tGranted = new bool[pPermissions.Length];
		for (int i = 0; i < tGranted.Length; i++)
		{
			tGranted[i] = PermissionsGranted;
		}
		if (OnRequestPermissionsResultEvent != null)
		{
			OnRequestPermissionsResultEvent(pPermissions, tGranted);
		}
	}
}
