// Stand-in for the native share plug-in, which is not in this repository.
using UnityEngine;

/// <summary>The phone's share sheet, which is not available here: a share is only logged.</summary>
public class ShareManager
{
	public void ShareScreenShot(string pPath, string pSubject, string pText, string pChooserTitle)
	{
		Debug.Log("ShareManager: sharing is not available, " + pPath + " not shared");
	}
}
