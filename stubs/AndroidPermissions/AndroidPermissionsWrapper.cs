// Stand-in for the native Android permission wrapper: a phone plug-in that is not in this repository.
using System;

/// <summary>
/// The phone's permission prompts. No permission is granted and every request is answered "denied".
/// </summary>
public class AndroidPermissionsWrapper
{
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
		return false;
	}

	public void RequestPermissions(string[] pPermissions)
	{
		bool[] tGranted = new bool[pPermissions.Length];
		if (OnRequestPermissionsResultEvent != null)
		{
			OnRequestPermissionsResultEvent(pPermissions, tGranted);
		}
	}
}
